/*
 * A triangle-strip tessellation shape that draws itself, clones its index lists, and measures
 * area, signed volume and a volume-weighted centroid. The measurements use coordinate data fetched
 * from the TesselationStrip base class. In a strip of n vertices there are n-2 triangles, and
 * triangle i uses vertices i, i+1 and i+2. Each loop therefore steps 3 floats per triangle but
 * reads 9 consecutive floats. Volumes are sums of tetrahedra spanned by each triangle and the
 * origin. The explicit interop members simply forward to the base class implementations.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DRARINIX.DisplayUtility;

using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using System;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Index lists, color and file unit live in TesselationStrip; this class adds the
    /// strip-specific geometry and drawing.
    /// </summary>
    public class TriangularStrip : TesselationStrip, ITesselationShape, ITesselationShapeDisplay, ITesselationShapeGeomInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TriangularStrip() : base() { }

        public TESSELATIONSTRIPTYPE GetTesselationStripType()
        {
            // Always the same constant, letting callers tell this shape kind apart from other
            // strip types.
            return TESSELATIONSTRIPTYPE.TRIANGULARSTRIP;
        }

        public void CreateDisplayItem(List<float> VetexData, List<float> NormalData, double[,] cumtrans, bool IsSelected)
        {
            List<int> VIndicesBfr = null;
            List<int> NIndicesBfr = null;
            // Both buffers start null and are filled by the base class. The caller's VetexData and
            // NormalData hold shared coordinates, and these indices pick which of them form this
            // strip.
            GetVertexNormalIndices(ref VIndicesBfr, ref NIndicesBfr);
            GlUtility.DrawTriangeStrip(VetexData, NormalData, VIndicesBfr, NIndicesBfr);
        }

        /// <summary>
        /// Builds an independent copy: the clone shares no list with the original, so editing
        /// either one later leaves the other unchanged.
        /// </summary>
        public TriangularStrip Clone()
        {
            TriangularStrip clonedStrip = new TriangularStrip();
            clonedStrip.m_Color = this.m_Color;
            int count = 0;

            clonedStrip.SetFileUnit(this.GetFileUnit());

            //VertexIndicesList
            if (clonedStrip.m_VertexindicesList == null)
            {
                clonedStrip.m_VertexindicesList = new List<int>(m_VertexindicesList.Count);
            }
            count = 0;
            while (count < m_VertexindicesList.Count)
            {
                clonedStrip.m_VertexindicesList.Add(this.m_VertexindicesList[count]);
                count++;
            }
           
            //NormalIndicesList
            if (m_NormalindicesList != null)
            {
                if (clonedStrip.m_NormalindicesList == null)
                {
                    clonedStrip.m_NormalindicesList = new List<int>(m_NormalindicesList.Count);
                }
                count = 0;
                while (count < m_NormalindicesList.Count)
                {
                    clonedStrip.m_NormalindicesList.Add(this.m_NormalindicesList[count]);
                    count++;
                }
            }
            return clonedStrip;
        }


        /// <summary>
        /// Sums the areas of the strip's triangles, taking each window of three consecutive
        /// vertices.
        /// </summary>
        public double GetStripSurfaceArea()
        {
            // Get Vertex Data
            double surfaceArea = 0;

            List<float> vertexdata = new List<float>();
            List<float> normaldata = new List<float>();
            GetStripData(ref vertexdata, ref normaldata);

            int vertexcounter = 0;
            double[] v = new double[9];

            // Example: 5 vertices are 15 floats, giving 3 triangles; triangle 1 reads floats 3..11
            // (vertices 1, 2, 3). With fewer than 3 vertices the count is 0 or negative, the loop
            // is skipped and the area is 0.
            vertexcounter = (vertexdata.Count / 3) - 2; // 3 vertices -> 1 Triangle

            for (int i = 0; i < vertexcounter; i++)
            {
                int n = i * 3;
                for (int j = 0; j < 9; j++)
                    v[j] = vertexdata[n + j];

                surfaceArea = surfaceArea + DRARINIX.MathUtil.MathUtility.AreaOfTriangle(v);
            }

            vertexdata.Clear();
            vertexdata = null;
            normaldata.Clear();
            normaldata = null;
            return surfaceArea;
        }

        /// <summary>
        /// Signed volume between the strip and the origin, so the per-strip results of a closed
        /// surface can be summed into the enclosed volume.
        /// </summary>
        public double VolumeSubtendedAtOrigin()
        { 
            double volume = 0.0;
            double volumeTetrahedron;
            List<float> Vdata = new List<float>();
            List<float> Ndata = new List<float>();
            GetStripData(ref Vdata, ref Ndata);
            double[] v1, v2, v3;
            double[] vertex0 = { 0, 0, 0 };
            double dotproduct;
            int vertexCount = Vdata.Count / 3;
            int triangleCount = vertexCount - 2;

            // The normal branch assumes Ndata runs parallel to Vdata, holding one normal per
            // vertex at the same float offsets.
            if (Ndata.Count > 0)
            {
                // measure volume based on face normal direction
                for (int tri = 0; tri < triangleCount; tri++)
                {
                    int vin = tri * 3;
                    v1 = new double[3] { Vdata[vin], Vdata[vin + 1], Vdata[vin + 2] };
                    v2 = new double[3] { Ndata[vin], Ndata[vin + 1], Ndata[vin + 2] };
                    v3 = new double[3] { Vdata[vin + 3], Vdata[vin + 4], Vdata[vin + 5] };
                    double[] v4 = { Vdata[vin + 6], Vdata[vin + 7], Vdata[vin + 8] };
                    volumeTetrahedron = MathUtil.MathUtility.VolumeOfTetrahedron(v1, v3, v4);
                    // The first vertex's normal decides the sign. If it points back toward the
                    // origin (negative dot product with the vertex position), this tetrahedron's
                    // volume is subtracted.
                    dotproduct = MathUtil.VectorMath.VectorDot(v1, v2);
                    if (dotproduct < 0)
                        volumeTetrahedron = -volumeTetrahedron;
                    volume = volume + volumeTetrahedron;
                }
            }
            else
            {
                // measure volume based on sign of volume tetrahedron
                for (int tri = 0; tri < triangleCount; tri++)
                {
                    int vin = tri * 3;
                    v1 = new double[3] { Vdata[vin], Vdata[vin + 1], Vdata[vin + 2] };
                    v2 = new double[3] { Vdata[vin + 3], Vdata[vin + 4], Vdata[vin + 5] };
                    v3 = new double[3] { Vdata[vin + 6], Vdata[vin + 7], Vdata[vin + 8] };
                    double volumeT = MathUtil.MathUtility.VolumeOfTetrahedronWithSign(v1, v2, v3);
                    // Strip triangles alternate winding, so every odd triangle's signed volume is
                    // negated to keep all faces consistently oriented.
                    if (tri % 2 == 1)
                        volumeT = -volumeT;

                    volume = volume + volumeT;
                }
            }

            Vdata.Clear();
            Vdata = null;
            Ndata.Clear();
            Ndata = null;

            return volume;
        }

        /// <summary>
        /// Returns the sum of each tetrahedron's centroid times its signed volume, not the centroid
        /// itself. The total signed volume is returned through the ref argument so the caller can
        /// divide.
        /// </summary>
        public double[] WeightedCenterOfGravity(ref double volume)
        {
            // The ref value is reset rather than accumulated, so the volume always belongs to this
            // strip alone.
            volume = 0.0;

            double[] CGvolume = { 0, 0, 0 };
            double[] tetraCenter = new double[3];

            List<float> vertdata = new List<float>();
            List<float> normaldata = new List<float>();
            GetStripData(ref vertdata, ref normaldata);
            double[] v4 = null, v2 = null, v3 = null;
            double vol_tetra = 0;

            int vertexcounter = 0;

            vertexcounter = vertdata.Count / 3;
            int triangleCounter = vertexcounter - 2; // 3 vertices -> 1 Triangle

            for (int i = 0; i < triangleCounter; i++)
            {
                int n = i * 3;

                v4 = new double[3] { vertdata[n], vertdata[n + 1], vertdata[n + 2] };

                v3 = new double[3] { vertdata[n + 3], vertdata[n + 4], vertdata[n + 5] };
                v2 = new double[3] { vertdata[n + 6], vertdata[n + 7], vertdata[n + 8] };

                // Uses the alternating-sign rule only, even when normals are present.
                vol_tetra = DRARINIX.MathUtil.MathUtility.VolumeOfTetrahedronWithSign(v4, v3, v2);
                if (i % 2 == 1)
                    vol_tetra = -vol_tetra;
                // A tetrahedron's centroid is the mean of its four corners. The fourth corner is
                // the origin, so it is a quarter of the sum of three. Example: (4,0,0), (0,4,0),
                // (0,0,4) gives (1,1,1).
                tetraCenter[0] = 0.25 * (v4[0] + v3[0] + v2[0]);
                tetraCenter[1] = 0.25 * (v4[1] + v3[1] + v2[1]);
                tetraCenter[2] = 0.25 * (v4[2] + v3[2] + v2[2]);

                CGvolume[0] += tetraCenter[0] * vol_tetra;
                CGvolume[1] += tetraCenter[1] * vol_tetra;
                CGvolume[2] += tetraCenter[2] * vol_tetra;

                volume = volume + vol_tetra;
            }
            vertdata.Clear();
            vertdata = null;
            normaldata.Clear();
            normaldata = null;


            return CGvolume;
        }

        #region ITesselationShape Members
        /// <summary>
        /// Explicit interface members are reachable only through the interface, so each one
        /// forwards to the matching base class method. Pointers make these unsafe.
        /// </summary>
        unsafe void UnifiedInterop.ITesselationShape.SetStripIndices(int vCount, int* vData, int NIndicesCount, int* NData)
        {
            this.SetStripIndices(vCount, vData, NIndicesCount, NData);
        }

        void UnifiedInterop.ITesselationShape.GetVertexIndicesCount(ref int count)
        {
            this.GetVertexIndicesCount(ref count);
        }

        void UnifiedInterop.ITesselationShape.GetNormalIndicesCount(ref int count)
        {
            this.GetNormalIndicesCount(ref count);
        }

        unsafe void UnifiedInterop.ITesselationShape.GetStripIndices(ref int* vertexIndices, ref int* normalIndices)
        {
            this.GetStripIndices(ref vertexIndices, ref normalIndices);
        }
        #endregion ITesselationShape Members
    }
}
