/*
 * Models tessellated geometry as strips that refer, by index, to vertex and normal coordinates
 * held by a parent TesselationItemObject. The parent stores these coordinates as flat float lists,
 * three floats per point. TesselationStrip keeps the index lists, colour and file unit, and
 * expands indices into coordinates for display, bounding boxes and geometry. FanStrip treats its
 * points as a triangle fan to compute area, signed volume and a volume-weighted centroid.
 * LineStrip treats them as a polyline and classifies itself as a line, circular arc or full
 * circle, caching the result. The parent must be assigned through PARENTTESSELATEDOBJECT, and
 * indices set through SetStripIndices, before any call that reads coordinates.
 */
using System.Collections.Generic;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;

using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Base for every strip kind. Point k of the strip is entry k of the vertex index list, and its
    /// coordinates are the floats at 3*index, 3*index+1 and 3*index+2 of the parent's vertex list.
    /// </summary>
    public class TesselationStrip
    {
        //Parent Tessellated Item Data
        private TesselationItemObject m_ParentTessObject;

        //Strip data
        protected List<int> m_VertexindicesList; // Vertices Indexes

        /// <summary>
        /// May stay null even when vertex indices exist. In that case GetStripData returns no
        /// normals and FanStrip.VolumeSubtendedAtOrigin falls back to the signed tetrahedron
        /// volume.
        /// </summary>
        protected List<int> m_NormalindicesList; // Normals Indexes

        protected DRARINIXColor m_Color;

        //File Unit Info
        CCEUNITS m_eRootFileUnit;

        /// <summary>
        /// Defaults are pure blue (0,0,1), metres and no parent. The parent must be assigned before
        /// any method that reads coordinates is called.
        /// </summary>
        public TesselationStrip()
        {
            m_Color.Red = 0.0;
            m_Color.Green = 0.0;
            m_Color.Blue = 1.0;

            m_eRootFileUnit = CCEUNITS.UNIT_METRE;

            m_ParentTessObject = null;
        }
        /// <summary>
        /// Must be set before GetStripData, GetUpdatedBoundingBox, the LineStrip curve queries or
        /// drawing are called on a strip with indices, because those read coordinates from it.
        /// </summary>
        public TesselationItemObject PARENTTESSELATEDOBJECT
        {
            get { return m_ParentTessObject; }
            set { m_ParentTessObject = value; }
        }
        /// <summary>
        /// Casts to ITesselationShape so the call reaches the strip type that the concrete subclass
        /// reports, for example TESS_STRIP_FAN for FanStrip. Both subclasses here implement that
        /// interface.
        /// </summary>
        public TESSELATIONSTRIPTYPE GetTesselationStripType()
        {
            return (this as ITesselationShape).GetTesselationStripType();
        }
        /// <summary>
        /// Expands the index lists into packed xyz triplets in strip order, so the result can be
        /// walked point by point without the parent. If the strip has no vertex indices, both lists
        /// come back empty.
        /// </summary>
        protected void GetStripData(ref List<float> Vertices, ref List<float> Normals)
        {
            // Null arguments are replaced with new lists, and existing ones are cleared, so
            // results are never appended to earlier contents.
            if (Vertices == null)
            {
                Vertices = new List<float>();
            }
            if (Normals == null)
            {
                Normals = new List<float>();
            }
            Vertices.Clear();
            Normals.Clear();
            if (m_VertexindicesList != null && m_VertexindicesList.Count > 0)
            {
                List<float> vertices = null;
                List<float> normals = null;
                PARENTTESSELATEDOBJECT.GetTesselatedVertexAndNormal(ref vertices, ref normals);
                int noOfIndices = 0;
                noOfIndices = 0;
                for (; noOfIndices < m_VertexindicesList.Count; noOfIndices++)
                {
                    // Index 4, for example, selects floats 12, 13 and 14 of the parent's vertex
                    // list.
                    int dexIndex = m_VertexindicesList[noOfIndices] * 3;

                    Vertices.Add(vertices[dexIndex]);
                    Vertices.Add(vertices[dexIndex + 1]);
                    Vertices.Add(vertices[dexIndex + 2]);
                }
                // Normals follow their own index list, so the normal count can differ from the
                // vertex count.
                if (m_NormalindicesList != null)
                {
                    for (noOfIndices = 0; noOfIndices < m_NormalindicesList.Count; noOfIndices++)
                    {
                        int dexIndex = m_NormalindicesList[noOfIndices] * 3;

                        Normals.Add(normals[dexIndex]);
                        Normals.Add(normals[dexIndex + 1]);
                        Normals.Add(normals[dexIndex + 2]);
                    }
                }
            }
        }
        /// <summary>
        /// Grows the caller's box with every referenced vertex. The box is not reset first, so
        /// several strips can be accumulated into one box by successive calls.
        /// </summary>
        public void GetUpdatedBoundingBox(double[,] dTransfMatrix, ref Box3D BoundingBox)
        {
            if (m_VertexindicesList != null && m_VertexindicesList.Count > 0)
            {
                List<float> vertices = null;

                PARENTTESSELATEDOBJECT.GetTesselatedVertices(ref vertices);
                int noOfIndices = 0;
                noOfIndices = 0;
                for (; noOfIndices < m_VertexindicesList.Count; noOfIndices++)
                {
                    int dexIndex = m_VertexindicesList[noOfIndices] * 3;
                    EsPoint pnt = new EsPoint(vertices[dexIndex], vertices[dexIndex + 1], vertices[dexIndex + 2]);
                    // Each point is moved into the frame given by dTransfMatrix before the box is
                    // extended, so the box is in that frame, not in model coordinates.
                    pnt.coord = Matrix4X4.TransformPoint(dTransfMatrix, pnt.coord);
                    MathUtility.UpdateBoundingBox(pnt, ref BoundingBox);
                    pnt = null;
                }
                vertices = null;
            }
        }
        public void SetColor(DRARINIXColor color)
        {
            m_Color.Red = color.Red;
            m_Color.Blue = color.Blue;
            m_Color.Green = color.Green;
        }

        public DRARINIXColor GetColor()
        {
            return m_Color;
        }
        public void SetFileUnit(CCEUNITS fileUnit)
        {
            m_eRootFileUnit = fileUnit;
        }
        public CCEUNITS GetFileUnit()
        {
            return m_eRootFileUnit;
        }
        /// <summary>
        /// Lists are set to null only when they are non-empty; an empty list stays assigned. The
        /// parent link is always dropped.
        /// </summary>
        public void ClearStripData()
        {
            if (m_VertexindicesList != null && m_VertexindicesList.Count > 0)
            {
                m_VertexindicesList.Clear();
                m_VertexindicesList = null;
            }
            if (m_NormalindicesList != null && m_NormalindicesList.Count > 0)
            {
                m_NormalindicesList.Clear();
                m_NormalindicesList = null;
            }
            m_ParentTessObject = null;
        }
        /// <summary>
        /// Stores the caller's list references, not copies, so later changes to those lists change
        /// the strip. A null argument keeps the current list.
        /// </summary>
        public void SetStripIndices(List<int> VertexIndices, List<int> NormalIndices)
        {
            if (VertexIndices != null)
            {
                m_VertexindicesList = VertexIndices;
            }
            if (NormalIndices != null)
            {
                m_NormalindicesList = NormalIndices;
            }
        }

        /// <summary>
        /// Copies the given number of ints from each unmanaged buffer into new lists. Each pointer
        /// must address at least that many ints. A null pointer or a count of zero or less leaves
        /// that list unchanged.
        /// </summary>
        public unsafe void SetStripIndices(int NoVertexIndices, int* stripVertexIndices, int NoNormalIndices, int* stripNormalIndices)
        {
            if (stripVertexIndices != null && NoVertexIndices > 0)
            {
                m_VertexindicesList = new List<int>(NoVertexIndices);
                for (int indexnoOfCountinVertexStrip = 0; indexnoOfCountinVertexStrip < NoVertexIndices; indexnoOfCountinVertexStrip++)
                {
                    m_VertexindicesList.Add(stripVertexIndices[indexnoOfCountinVertexStrip]);
                }
            }
            if (stripNormalIndices != null && NoNormalIndices > 0)
            {
                m_NormalindicesList = new List<int>(NoNormalIndices);
                for (int indexnoOfCountinNormalStrip = 0; indexnoOfCountinNormalStrip < NoNormalIndices; indexnoOfCountinNormalStrip++)
                {
                    m_NormalindicesList.Add(stripNormalIndices[indexnoOfCountinNormalStrip]);
                }

            }
            stripVertexIndices = null;
            stripNormalIndices = null;


        }

        /// <summary>
        /// Hands out the live internal lists, which may be null. Changes the caller makes to them
        /// alter this strip.
        /// </summary>
        public void GetVertexNormalIndices(ref List<int> VertexIndices, ref List<int> NormalIndices)
        {
            VertexIndices = m_VertexindicesList;
            NormalIndices = m_NormalindicesList;
        }
        protected  void Clone()
        {
        }

        /// <summary>
        /// Reports 0 when no list is assigned, so callers can size buffers for GetStripIndices
        /// without null checks.
        /// </summary>
        public void GetVertexIndicesCount(ref  int NoVertexIndices_out)
        {
            NoVertexIndices_out = 0;
            if (m_VertexindicesList != null)
            {
                NoVertexIndices_out = m_VertexindicesList.Count;
            }
        }

        public void GetNormalIndicesCount(ref int NoNormalIndices_out)
        {
            NoNormalIndices_out = 0;
            if (m_NormalindicesList != null)
            {
                NoNormalIndices_out = m_NormalindicesList.Count;
            }
        }
        /// <summary>
        /// Writes into caller-owned buffers, which must hold at least the counts reported by
        /// GetVertexIndicesCount and GetNormalIndicesCount. A null buffer skips that list, and the
        /// pointers themselves are not moved.
        /// </summary>
        public unsafe void GetStripIndices(ref int* StripVerticalIndices_out, ref int* StripNormalIndices_out)
        {
            if (m_VertexindicesList != null && StripVerticalIndices_out != null)
            {
                for (int noVertexIndices = 0; noVertexIndices < m_VertexindicesList.Count; noVertexIndices++)
                {
                    StripVerticalIndices_out[noVertexIndices] = m_VertexindicesList[noVertexIndices];
                }
            }
            if (m_NormalindicesList != null && StripNormalIndices_out != null)
            {
                for (int noNormalIndices = 0; noNormalIndices < m_NormalindicesList.Count; noNormalIndices++)
                {
                    StripNormalIndices_out[noNormalIndices] = m_NormalindicesList[noNormalIndices];
                }
            }
        }

       
    }

    /// <summary>
    /// Triangle fan: the first point is shared by every triangle, so n points give n-2 triangles
    /// (P0,Pk,Pk+1).
    /// </summary>
    public class FanStrip : TesselationStrip, ITesselationShape, ITesselationShapeDisplay, ITesselationShapeGeomInfo
    {

        public FanStrip()
        {
        }

        public TESSELATIONSTRIPTYPE GetTesselationStripType()
        {
            return TESSELATIONSTRIPTYPE.TESS_STRIP_FAN;
        }

        /// <summary>
        /// Passes the raw index lists, not expanded coordinates, so VetexData and NormalData must
        /// be the parent's full arrays.
        /// </summary>
        public void CreateDisplayItem(List<float> VetexData, List<float> NormalData, double[,] cumtrans, bool IsSelected)
        {

            List<int> vertexIndices =null;
            List<int> normalIndices=null;

            GetVertexNormalIndices(ref vertexIndices, ref normalIndices);
            GlUtility.DrawFanStrip( VetexData,  NormalData,  vertexIndices,  normalIndices);
         
        }


        /// <summary>
        /// Copies colour, index lists (into new lists) and file unit. The parent is not copied, so
        /// the clone needs PARENTTESSELATEDOBJECT set before coordinates are read. The source must
        /// have vertex indices; normal indices are copied only when present.
        /// </summary>
        public FanStrip Clone()
        {
            FanStrip FanStrip = new FanStrip();
            FanStrip.m_Color = this.m_Color;
            int noOfIndices = 0;
            if (FanStrip.m_VertexindicesList == null)
            {
                FanStrip.m_VertexindicesList = new List<int>(this.m_VertexindicesList.Count);
            }
            for (noOfIndices = 0; noOfIndices < this.m_VertexindicesList.Count; noOfIndices++)
            {
               FanStrip.m_VertexindicesList.Add(this.m_VertexindicesList[noOfIndices]);
            }
            if (this.m_NormalindicesList != null)
            {
                if (FanStrip.m_NormalindicesList == null)
                {
                    FanStrip.m_NormalindicesList = new List<int>(this.m_NormalindicesList.Count);
                }
                for (noOfIndices = 0; noOfIndices < this.m_NormalindicesList.Count; noOfIndices++)
                {
                    FanStrip.m_NormalindicesList.Add(this.m_NormalindicesList[noOfIndices]);
                }
            }
            FanStrip.SetFileUnit(this.GetFileUnit());
            return FanStrip;
        }

        /// <summary>
        /// Sums the triangles (P0,P1,P2), (P0,P2,P3), …, each passed to AreaOfTriangle as its two
        /// edge vectors from P0. With 4 points, the loop runs for index 2 and 3, giving two
        /// triangles.
        /// </summary>
        public double GetStripSurfaceArea()
        {
            double dFanArea = 0.0;


            List<float> vertexData = new List<float>() ;
            List<float> normalData = new List<float>();

            GetStripData(ref vertexData, ref normalData);


            // First edge P1-P0. The strip needs at least two points for these reads.
            double[] v0 = new double[3] { vertexData[3] - vertexData[0], vertexData[4] - vertexData[1], vertexData[5] - vertexData[2] };
            double[] v1;

            int nPts = vertexData.Count / 3;

            for (int index = 2; index < nPts; ++index)
            {
                int start = index * 3;
                v1 = new double[3] { vertexData[start] - vertexData[0], vertexData[start + 1] - vertexData[1], vertexData[start + 2] - vertexData[2] };
                dFanArea += MathUtility.AreaOfTriangle(v0, v1);
                // The edge P(k)-P0 becomes the first edge of the next triangle, so each difference
                // is computed once.
                v0 = v1;
            }
             vertexData.Clear();
             vertexData = null;
             normalData.Clear();
             normalData = null;
            return dFanArea;
        }

        public double VolumeSubtendedAtOrigin()
        {
            double dFanVolume = 0.0;


            List<float> vertexData = new List<float>();
            List<float> normalData = new List<float>();
            GetStripData(ref vertexData, ref normalData);

            // Five points, for example, give nVol = 3. Iteration 0 starts at float 3, so b = P1
            // and c = P2; iteration 2 uses P3 and P4.
            int nPts = vertexData.Count / 3;
            int nVol = nPts - 2;

            double[] _a = new double[3] { vertexData[0], vertexData[1], vertexData[2] };

            if (normalData.Count > 0)
            {
                // Only the first normal is used, for the whole fan.
                double[] normal = new double[3] { normalData[0], normalData[1], normalData[2] };

                double[] b;
                double[] c;
                double vol, sdot;

                for (int index = 0; index < nVol; ++index)
                {
                    int start = index * 3 + 3;
                    b = new double[3] { vertexData[start], vertexData[start + 1], vertexData[start + 2] };
                    c = new double[3] { vertexData[start + 3], vertexData[start + 4], vertexData[start + 5] };

                    vol = MathUtility.VolumeOfTetrahedron(_a, b, c);

                    // The sign test depends only on P0 and the first normal, so it gives the same
                    // result in every iteration. All triangles are therefore added with one common
                    // sign.
                    sdot = VectorMath.VectorDot(_a, normal);
                    if (sdot < 0)
                        vol = -vol;

                    dFanVolume += vol;
                }
            }
            else
            {
                // Without normals, the sign comes from MathUtility's signed volume, so it depends
                // on the vertex order of each triangle.
                for (int index = 0; index < nVol; ++index)
                {
                    int start = index * 3 + 3;
                    double[] _b = new double[3] { vertexData[start], vertexData[start + 1], vertexData[start + 2] };
                    double[] _c = new double[3] { vertexData[start + 3], vertexData[start + 4], vertexData[start + 5] };
                    double vol = MathUtility.VolumeOfTetrahedronWithSign(_a, _b, _c);
                    dFanVolume += vol;
                }
            }
            vertexData.Clear();
            vertexData = null;
            normalData.Clear();
            normalData = null;

            return dFanVolume;
        }

        /// <summary>
        /// Returns the sum of each fan tetrahedron's centroid times its signed volume; the total
        /// signed volume is returned through volume. Dividing the returned vector by volume gives
        /// the centre.
        /// </summary>
        public double[] WeightedCenterOfGravity( ref  double volume)
        {
            volume = 0.0;
            double[] cg = new double[3] { 0.0, 0.0, 0.0 };

            double[] face_cg = new double[3] { 0.0, 0.0, 0.0 };
            List<float> vertexData = new List<float>();
            List<float> normalData = new List<float>(); ;
            GetStripData(ref vertexData, ref normalData);

            int nPts = vertexData.Count/ 3;
            int nVol = nPts - 2;

            double[] _a = new double[3] { vertexData[0], vertexData[1], vertexData[2] };

            for (int index = 0; index < nVol; ++index)
            {
                int start = index * 3 + 3;
                double[] _b = new double[3] { vertexData[start], vertexData[start + 1], vertexData[start + 2] };
                double[] _c = new double[3] { vertexData[start + 3], vertexData[start + 4], vertexData[start + 5] };
                double vol = MathUtility.VolumeOfTetrahedronWithSign(_a, _b, _c);

                // The factor 0.25 is the mean of four corners whose fourth is the origin, which
                // adds nothing to the sum.
                face_cg[0] = 0.25 * (_a[0] + _b[0] + _c[0]);
                face_cg[1] = 0.25 * (_a[1] + _b[1] + _c[1]);
                face_cg[2] = 0.25 * (_a[2] + _b[2] + _c[2]);

                cg[0] += face_cg[0] * vol;
                cg[1] += face_cg[1] * vol;
                cg[2] += face_cg[2] * vol;

                volume = volume + vol;
            }
            vertexData.Clear();
            vertexData = null;
            normalData.Clear();
            normalData = null;
            return cg;
        }
        #region ** ITessellatedShape INTERFACE IMPLEMENTATION **

        /// <summary>
        /// Explicit ITesselationShape members forward to the inherited TesselationStrip
        /// implementations.
        /// </summary>
        unsafe void ITesselationShape.SetStripIndices(int i, int* p, int r, int* s)
        {
            SetStripIndices(i, p, r, s);
        }

        void ITesselationShape.GetVertexIndicesCount(ref int i)
        {
            GetVertexIndicesCount(ref i);
        }

        void ITesselationShape.GetNormalIndicesCount(ref int i)
        {
            GetNormalIndicesCount(ref i);
        }
        unsafe void ITesselationShape.GetStripIndices(ref int* i, ref int* p)
        {
            GetStripIndices(ref i, ref p);
        }

        #endregion
    }

    public class LineStrip : TesselationStrip, ITesselationShape, ITesselationShapeDisplay, ITesselationShapeGeomInfo, ITessGeometry
    {
        public  struct EdgeData
        {
            /// <summary>
            /// For a line, startPt, endPt and axis are filled. An arc adds centrePt and a radius in
            /// dRadOrDia. A full circle sets only centrePt, axis and a diameter in dRadOrDia.
            /// </summary>
            public double[] startPt, endPt, axis, centrePt;
            public double dRadOrDia;
        }

        /// <summary>
        /// Cached classification. While it equals TESSCURVE_NOTDEFINED, GetCurveType and
        /// GetCurveDetails run the classification again.
        /// </summary>
        TESSCURVETYPE m_eTessCurveType;
        EdgeData m_edgeData;
        double m_dLength;

        /// <summary>
        /// Taken from UniqueIDGenerator once per instance, so a Clone receives its own new id.
        /// </summary>
        public int m_LineStpGlId;
        public LineStrip()
        {
            m_LineStpGlId = UniqueIDGenerator.GetUniqueTag();
        }
        public TESSELATIONSTRIPTYPE GetTesselationStripType()
        {
            return TESSELATIONSTRIPTYPE.TESS_STRIP_LINE;
        }
        /// <summary>
        /// Draws the indexed polyline straight from the parent's full vertex array; the normals
        /// fetched here are not passed on.
        /// </summary>
        public void CreateDisplayItem(double[,] cumtrans, bool IsSelected)
        {
            List<float> vertices = null;
            List<float> normals = null;
            PARENTTESSELATEDOBJECT.GetTesselatedVertexAndNormal(ref vertices, ref normals);
            GlUtility.DrawLineStrip(vertices, m_VertexindicesList);

        }

        /// <summary>
        /// Copies colour, index lists and file unit only. The cached curve type, edge data and
        /// parent are not carried over, so the clone classifies itself afresh once a parent is set.
        /// </summary>
        public LineStrip Clone()
        {
            LineStrip LineStp = new LineStrip();
            LineStp.m_Color = this.m_Color;
            int noOfIndices = 0;
            if (LineStp.m_VertexindicesList == null)
            {
                LineStp.m_VertexindicesList = new List<int>(this.m_VertexindicesList.Count);
            }
            for (noOfIndices = 0; noOfIndices < this.m_VertexindicesList.Count; noOfIndices++)
            {
                LineStp.m_VertexindicesList.Add(this.m_VertexindicesList[noOfIndices]);
            }
            if (this.m_NormalindicesList != null)
            {
                if (LineStp.m_NormalindicesList == null)
                {
                    LineStp.m_NormalindicesList = new List<int>(this.m_NormalindicesList.Count);
                }
                for (noOfIndices = 0; noOfIndices < this.m_NormalindicesList.Count; noOfIndices++)
                {
                    LineStp.m_NormalindicesList.Add(this.m_NormalindicesList[noOfIndices]);
                }
            }
            LineStp.SetFileUnit(this.GetFileUnit());
            return LineStp;
        }

        public void CreateDisplayItem(List<float> VetexData, List<float> NormalData, double[,] cumtrans, bool IsSelected)
        {
            GlUtility.DrawLineStrip(VetexData, m_VertexindicesList);

        }

        public double GetStripSurfaceArea()
        {
            return 0.0;
        }

        public double VolumeSubtendedAtOrigin()
        {
            return 0.0;
        }

        public double[] WeightedCenterOfGravity(ref double volume)
        {
            
            // Zero moment with a tiny non-zero volume, so a division of the moment by the volume
            // gives 0 rather than NaN.
            volume = 1e-40;
            double[] cg = new double[3] { 0.0, 0.0, 0.0 };
            return cg;
        }

        #region ** ITessGeometry INTERFACE IMPLEMENTATION **

        public TESSGEOMETRYTYPE GetTessGeometryType()
        {
            return TESSGEOMETRYTYPE.TESS_CURVE;
        }

        public TesselationItemObject GETPARENT
        {
            get { return PARENTTESSELATEDOBJECT; }
        }

        /// <summary>
        /// Tries the line test first and the circle test only when the line test fails. Each test
        /// writes m_eTessCurveType and m_edgeData only on success. If both fail, the type stays
        /// undefined and the tests run again on the next call.
        /// </summary>
        public TESSCURVETYPE GetCurveType(ITreeNode tessItemNode)
        {
            if (m_eTessCurveType == TESSCURVETYPE.TESSCURVE_NOTDEFINED)
            {
               if (!IsLinear())
                    IsCircular();
            }
            return m_eTessCurveType;
        }
        /// <summary>
        /// Sums the straight segment lengths between consecutive indexed points, for example
        /// (0,0,0)→(3,4,0)→(3,4,12) gives 5 + 12 = 17. The strip needs at least one index.
        /// </summary>
        public double GetCurveLength(ITreeNode tessItemNode)
        {
            m_dLength = 0.0;

            int nPts = m_VertexindicesList.Count;

            List<float> vertexData = new List<float>();
            List<float> normalData = new List<float>();
            PARENTTESSELATEDOBJECT.GetTesselatedVertexAndNormal(ref vertexData, ref normalData);

            int start = m_VertexindicesList[0]*3;
            double[] p0 = new double[3] {vertexData[start], vertexData[start + 1], vertexData[start + 2] };
            for (int index = 1; index < nPts; index++)
            {
                start = m_VertexindicesList[index] * 3;
                double[] p1 = new double[3] {vertexData[start], vertexData[start + 1], vertexData[start + 2] };
                m_dLength += VectorMath.VectorMagnitude(VectorMath.VectorSubtract(p1, p0));
                p0 = p1;
            }

            return m_dLength;
        }

        /// <summary>
        /// Triggers classification if needed. EdgeData is a struct, so the caller receives a copy,
        /// but its arrays are still shared with the cache.
        /// </summary>
        public EdgeData GetCurveDetails(ITreeNode tessItemNode)
        {
            if (m_eTessCurveType == TESSCURVETYPE.TESSCURVE_NOTDEFINED)
            {
                GetCurveType(tessItemNode);
            }

            return m_edgeData;
        }

        /// <summary>
        /// A strip is linear when every point lies within 1e-5 of the line through the first and
        /// last points. Points beyond the ends still pass, since only collinearity is checked.
        /// </summary>
        public bool IsLinear()
        {
            int nPts = m_VertexindicesList.Count;
            List<float> vertexData = new List<float>();
            List<float> normalData = new List<float>();
            PARENTTESSELATEDOBJECT.GetTesselatedVertexAndNormal(ref vertexData, ref normalData);

            int start = m_VertexindicesList[0] * 3;
            double[] p0 = new double[3] { vertexData[start], vertexData[start + 1], vertexData[start + 2] };

            int end = m_VertexindicesList[nPts - 1] * 3;
            double[] pn = new double[3] { vertexData[end], vertexData[end + 1], vertexData[end + 2] };

            double[] line = VectorMath.VectorSubtract(pn, p0);
            // A chord no longer than 1e-5 (a closed or collapsed polyline) has no usable
            // direction, so the strip is rejected.
            if (VectorMath.VectorMagnitude(line) <= 1e-05)
            {
                return false;
            }

            line = VectorMath.VectorNormalise(line);
            for (int index = 1; index < nPts; ++index)
            {
                start = m_VertexindicesList[index] * 3;
                double[] p1 = new double[3] { vertexData[start], vertexData[start + 1], vertexData[start + 2] };

                double[] vi = VectorMath.VectorSubtract(p1, p0);
                // The cross product with the unit chord has the point's distance from the line as
                // its magnitude. With p0 = (0,0,0), pn = (10,0,0) and a point (5,0.00002,0), the
                // distance is 2e-5 > 1e-5, so the strip is not linear.
                double mgv = VectorMath.VectorMagnitude(VectorMath.VectorCross(vi, line));
                if (mgv > 1e-05)
                {
                    return false;
                }
            }

            m_eTessCurveType = TESSCURVETYPE.TESSCURVE_LINE;
            m_edgeData.startPt = p0;
            m_edgeData.endPt = pn;
            m_edgeData.axis = VectorMath.VectorNormalise(VectorMath.VectorSubtract(pn, p0));

            return true;
        }

        /// <summary>
        /// Fits a circle through three points taken near the start, one third and two thirds of the
        /// strip, then requires every point to lie on it within 1e-5.
        /// </summary>
        public bool IsCircular()
        {
            int nPts = m_VertexindicesList.Count;
            if (nPts < 3) return false;

            List<float> vertexData = new List<float>();
            List<float> normalData = new List<float>();
            PARENTTESSELATEDOBJECT.GetTesselatedVertexAndNormal(ref vertexData, ref normalData);
            double[] v1 = null, v2 = null;
            int start = m_VertexindicesList[0] * 3;
            double[] p0 = new double[3] { vertexData[start], vertexData[start + 1], vertexData[start + 2] };

            double[] p2 = new double[3], p10 = new double[3];

            // Searches from index nPts/3 for a point p2 more than 1e-5 from p0. For 9 points, the
            // search starts at index 3.
            int index = nPts / 3;
            for (; index < nPts; ++index)
            {
                start = m_VertexindicesList[index] * 3;
                p2[0] = vertexData[start];
                p2[1] = vertexData[start + 1];
                p2[2] = vertexData[start + 2];

                v1 = VectorMath.VectorSubtract(p2, p0);
                if (VectorMath.VectorMagnitude(v1) > 1e-05)
                    break;
            }

            // Searches from index 2*nPts/3 for a point p10 distinct from both p2 and p0. If none
            // is found, the loop ends at nPts and the test fails.
            for (index = 2 * nPts / 3; index < nPts; ++index)
            {
                start = m_VertexindicesList[index] * 3;
                p10[0] = vertexData[start];
                p10[1] = vertexData[start + 1];
                p10[2] = vertexData[start + 2];

                v2 = VectorMath.VectorSubtract(p10, p2);

                if (VectorMath.VectorMagnitude(v2) > 1e-05)
                {
                    double[] _p1 = VectorMath.VectorSubtract(p10, p0);
                    if (VectorMath.VectorMagnitude(_p1) > 1e-05)
                        break;
                }
            }

            if (index == nPts) return false;

            // a is the plane normal. ab and bc lie in the plane, perpendicular to the chords p0→p2
            // and p2→p10, so they are the directions of the chords' perpendicular bisectors.
            double[] a = VectorMath.VectorNormalise(VectorMath.VectorCross(v1, v2));
            double[] ab = VectorMath.VectorNormalise(VectorMath.VectorCross(a, v1));
            double[] bc = VectorMath.VectorNormalise(VectorMath.VectorCross(a, v2));

            v1 = VectorMath.VectorMultiply(v1, 0.5);
            v2 = VectorMath.VectorMultiply(v2, 0.5);

            // Midpoints of the two chords, through which the bisectors pass.
            double[] perpPt0 = VectorMath.VectorAdd(p0, v1);
            double[] perpPt1 = VectorMath.VectorAdd(p2, v2);

            double iut = 0.0, jut = 0.0;

            // Only a return of 1 is taken as an intersection. iut is then the parameter along the
            // first bisector.
            if (MathUtility.IntersectLineWithLine(perpPt0, ab, perpPt1, bc, ref iut, ref jut) != 1)
                return false;

            ab = VectorMath.VectorMultiply(ab, iut);

            // With p0 = (1,0,0), p2 = (0,1,0) and p10 = (-1,0,0): a = (0,0,1), perpPt0 =
            // (0.5,0.5,0), ab ∝ (-1,-1,0), so the bisectors meet at the centre (0,0,0) and r = 1.
            double[] c = VectorMath.VectorAdd(perpPt0, ab);
            double r = VectorMath.VectorMagnitude(VectorMath.VectorSubtract(c, p0));
            if (r <= 1e-05)
                return false;

            for (index = 0; index < nPts; ++index)
            {
                start = m_VertexindicesList[index] * 3;
                double[] vp0 = new double[3] { c[0] - vertexData[start], c[1] - vertexData[start + 1], c[2] - vertexData[start + 2] };
                double magp = VectorMath.VectorMagnitude(vp0);

                if (System.Math.Abs(magp - r) > 1e-05)
                    return false;
            }

            start = m_VertexindicesList[nPts - 1] * 3;
             double[] pn = new double[3] { vertexData[start], vertexData[start + 1], vertexData[start + 2] };


             // A last point apart from the first means an open arc with radius and end points. A
             // closed strip is a full circle.
             double[] vq = VectorMath.VectorSubtract(pn, p0);
            if (VectorMath.VectorMagnitude(vq) > 1e-05)
            {
                m_eTessCurveType = TESSCURVETYPE.TESSCURVE_CIRCLEARC;
                m_edgeData.dRadOrDia = r;
                m_edgeData.startPt = p0;
                m_edgeData.endPt = pn;
            }
            else
            {
                m_eTessCurveType = TESSCURVETYPE.TESSCURVE_CIRCLE;
                // For a full circle, dRadOrDia holds the diameter, not the radius.
                m_edgeData.dRadOrDia = r * 2.0;
            }
            m_edgeData.centrePt = c;
            m_edgeData.axis = a;

            return true;
        }
        #endregion

        #region ** ITessellatedShape INTERFACE IMPLEMENTATION **

        unsafe void ITesselationShape.SetStripIndices(int i, int* p, int r, int* s)
        {
            SetStripIndices(i, p, r, s);
        }

        void ITesselationShape.GetVertexIndicesCount(ref int i)
        {
            GetVertexIndicesCount(ref i);
        }

        void ITesselationShape.GetNormalIndicesCount(ref int i)
        {
            GetNormalIndicesCount(ref i);
        }
        unsafe void ITesselationShape.GetStripIndices(ref int* i, ref int* p)
        {
            GetStripIndices(ref i, ref p);
        }
        #endregion
    }

    /// <summary>
    /// Tree node for a display item. It is never pickable and forwards ITreeNode property calls to
    /// the same-named inherited members.
    /// </summary>
    public class DisplayItemNode : DRARINIXTreeNode, ITreeNode
    {
        public uint m_NodeID;
        public DisplayItemNode()
        {
        }

        protected override void OnDispose()
        {
            base.OnDispose();
        }
        /// <summary>
        /// Display items are never pickable.
        /// </summary>
        public bool IsPickable()
        {
            return false;
        }

        /// <summary>
        /// The new modifier hides the base method only for calls made through a
        /// DisplayItemNode-typed reference.
        /// </summary>
        public new NODETYPE GetDisplayNodeType()
        {
            return NODETYPE.DISPLAY_ITEM;
        }
        /// <summary>
        /// This class does not list IDisplayTreeNode itself, so a call through that interface uses
        /// whatever implementation the inherited mapping names, not necessarily the method above.
        /// If the cast fails, DISPLAY_ITEM is returned.
        /// </summary>
        public NODETYPE GetNodeType()
        {
            IDisplayTreeNode pNode = this as IDisplayTreeNode;
            if (pNode != null)
            {
                return pNode.GetDisplayNodeType();
            }
            return NODETYPE.DISPLAY_ITEM;
        }
        #region ** ITreeNode INTERFACE IMPLEMENTATION **
        /// <summary>
        /// Explicit ITreeNode members pass the unmanaged strings and units straight to the
        /// inherited implementations.
        /// </summary>
        unsafe void ITreeNode.AddMetaProperty(sbyte* i, sbyte* p, UNITS r, VALUE_TYPE s)
        {
            AddMetaProperty(i, p, r, s);
        }

        unsafe void ITreeNode.AddInternalProperty(PROPERTY i, sbyte* p, UNITS r, VALUE_TYPE s)
        {
            AddInternalProperty(i, p, r, s);
        }


        unsafe void ITreeNode.SetSourceID(sbyte* i)
        {
            SetSourceID(i);
        }

        #endregion
    }
}
