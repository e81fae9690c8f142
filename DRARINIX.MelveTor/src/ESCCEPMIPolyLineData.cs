/*
 * Keeps a polyline set in unmanaged memory. It holds a flat array of NoOfPolyLinePoints points
 * with PolyDimension doubles each, and a table of ESCCEPMIPolyLine entries, each owning its own
 * index block. The constructor deep-copies from the interop structs and turns each interop
 * polyline into the local type. Clone deep-copies, Clone2 deep-copies back into the interop
 * struct, and GetTransformed deep-copies while rescaling and transforming every point. Every
 * result owns separate blocks and must be released separately.
 */
using System;

namespace DRARINIX.MelveTor
{
    public struct ESCCEPMIPolylineData
    {
        /// <summary>
        /// Coordinates per point. The point block stores the values point after point,
        /// NoOfPolyLinePoints * PolyDimension doubles in all.
        /// </summary>
        public Int32 PolyDimension;
        public Int32 NoOfPolyLinePoints;
        unsafe public double* PolyLinePoints;
        public Int32 NoofPolylines;
        /// <summary>
        /// Table of NoofPolylines entries, each owning its own unmanaged index block.
        /// </summary>
        public unsafe ESCCEPMIPolyLine* IndividualPolyLinedata;

        public unsafe ESCCEPMIPolylineData(int polyDimension,int noofPolyLinePoints,
            double* polyLinePoints, int noofPolyLines,UnifiedInterop.CCEPMIPolyLine* drarinixPMIPolyLine)
        {
            int nIndivIndex;
            int Total, nPointIndex;

            // Both pointers are set to null first so they are assigned on every path. A zero count
            // or a null input pointer then leaves that part empty.
            PolyLinePoints = null;
            IndividualPolyLinedata = null;

            PolyDimension = polyDimension;
            NoOfPolyLinePoints = noofPolyLinePoints;

            if (NoOfPolyLinePoints > 0 && (System.IntPtr)polyLinePoints != System.IntPtr.Zero)
            {
                // Each double takes 8 bytes, so 4 points in 3D take 8 * 12 = 96 bytes, and Total =
                // 12 values are copied.
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*polyLinePoints) * (NoOfPolyLinePoints * PolyDimension);
                Total = noofPolyLinePoints * polyDimension;
                IntPtr addrPolyLinePoints = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                PolyLinePoints = (double*)addrPolyLinePoints.ToPointer();
                for (nPointIndex = 0; nPointIndex < Total; nPointIndex++)
                {
                    PolyLinePoints[nPointIndex] = polyLinePoints[nPointIndex];
                }
            }

            // The polyline count is stored even when the input table is null. In that case the
            // table pointer stays null.
            NoofPolylines = noofPolyLines;

            if (NoofPolylines > 0 && (System.IntPtr)drarinixPMIPolyLine != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*drarinixPMIPolyLine) * NoofPolylines;
                IntPtr addrIndividualPolyLinedata = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                IndividualPolyLinedata = (ESCCEPMIPolyLine*)addrIndividualPolyLinedata.ToPointer();
                for (nIndivIndex = 0; nIndivIndex < NoofPolylines; nIndivIndex++)
                {
                    // Each entry is built through the ESCCEPMIPolyLine constructor, which copies
                    // that polyline's indices into a new block. The caller keeps its input
                    // structs.
                    IndividualPolyLinedata[nIndivIndex] = new ESCCEPMIPolyLine(drarinixPMIPolyLine[nIndivIndex].PolylinePointsCount,drarinixPMIPolyLine[nIndivIndex].PolyLinePointIndices,drarinixPMIPolyLine[nIndivIndex].PolylineType);
                }
            }
        }
        /// <summary>
        /// Frees the point buffer and asks each polyline to release its indices. The polyline table
        /// block itself is then passed to FreeHGlobal and set to null.
        /// </summary>
        unsafe public void Release()
        {
            int nIndivIndex = 0;

            PolyDimension = 0;
            if (NoOfPolyLinePoints > 0 && (System.IntPtr)PolyLinePoints != System.IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)PolyLinePoints);
                PolyLinePoints = null;
            }
            // Zeroing the counts after freeing means a second Release finds every guard false and
            // frees nothing.
            NoOfPolyLinePoints = 0;


            // The entries are read from inside the table, so each is released while the table is
            // still allocated.
            if (NoofPolylines > 0 && (System.IntPtr)IndividualPolyLinedata != System.IntPtr.Zero)
            {
                for (nIndivIndex = 0; nIndivIndex < NoofPolylines; nIndivIndex++)
                {
                    // Pointer element access names the stored entry itself, so Release clears that
                    // entry in place rather than a copy of it.
                    IndividualPolyLinedata[nIndivIndex].Release();
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)IndividualPolyLinedata);
            }
            IndividualPolyLinedata = null;

            NoofPolylines = 0;
        }

        /// <summary>
        /// Writes rescaled and transformed points into a new block, and gives each polyline a fresh
        /// index copy through that polyline's own GetTransformed.
        /// </summary>
        unsafe public ESCCEPMIPolylineData GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            int nCount = 0;
            ESCCEPMIPolylineData tempData = new ESCCEPMIPolylineData();
            tempData.PolyDimension = PolyDimension;
            tempData.NoOfPolyLinePoints = NoOfPolyLinePoints;
            if (NoOfPolyLinePoints > 0 && (System.IntPtr)PolyLinePoints != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*PolyLinePoints) * (NoOfPolyLinePoints * PolyDimension);
                IntPtr addrTempPolyLinePoints = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.PolyLinePoints = (double*)addrTempPolyLinePoints.ToPointer();

                // The reads and writes below use a stride of PolyDimension (nCount * PolyDimension),
                // matching the way the buffer is sized.
                for (nCount = 0; nCount < NoOfPolyLinePoints; nCount++)
                {
                    double[] point = new double[PolyDimension];
                    double[] Newpoint = new double[PolyDimension];
                    for (int nDim = 0; nDim<PolyDimension;nDim++)
                    {
                            // Each coordinate is divided by UnitConversion before the matrix is
                            // applied. With UnitConversion 25.4, a stored point (254, 0, 25.4)
                            // becomes (10, 0, 1).
                            point[nDim] = PolyLinePoints[nCount * PolyDimension + nDim] / UnitConversion;
                    }

                    // If TransformPoint returns null, the scaled but untransformed point is stored
                    // instead, so the output block is filled for every point.
                    Newpoint = DRARINIX.MathUtil.Matrix4X4.TransformPoint(MatrixValue, point);
                    if (Newpoint == null)
                    {
                        for (int nDim = 0; nDim < PolyDimension; nDim++)
                        {
                            tempData.PolyLinePoints[nCount * PolyDimension + nDim] = point[nDim];
                        }
                    }
                    else
                    {
                        for (int nDim = 0; nDim < PolyDimension; nDim++)
                        {
                            tempData.PolyLinePoints[nCount * PolyDimension + nDim] = Newpoint[nDim];
                        }
                    }
                    point=null;
                    Newpoint=null;
                }
            }
            else
            {
                tempData.PolyLinePoints = null;
            }
            tempData.NoofPolylines = NoofPolylines;
            if (NoofPolylines > 0 && (System.IntPtr)IndividualPolyLinedata != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*IndividualPolyLinedata) * NoofPolylines;
                IntPtr tempIndividualPolyLinedata = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.IndividualPolyLinedata = (ESCCEPMIPolyLine*)tempIndividualPolyLinedata.ToPointer();

                for (nCount = 0;nCount<NoofPolylines;nCount++)
                {
                    // Each entry receives a new index block, so releasing the result does not free
                    // this instance's indices.
                    tempData.IndividualPolyLinedata[nCount] = this.IndividualPolyLinedata[nCount].GetTransformed(MatrixValue, UnitConversion);
                }

            }
            else
            {
                tempData.IndividualPolyLinedata = null;
            }
            return tempData;
        }

        /// <summary>
        /// Copies the coordinates as one run of NoOfPolyLinePoints * PolyDimension values and
        /// clones each polyline. The copy shares no unmanaged memory with this instance.
        /// </summary>
        public unsafe ESCCEPMIPolylineData Clone()
        {
            int nCount = 0;
            ESCCEPMIPolylineData tempData = new ESCCEPMIPolylineData();
            tempData.PolyDimension = PolyDimension;
            tempData.NoOfPolyLinePoints = NoOfPolyLinePoints;
            if (NoOfPolyLinePoints > 0 && (System.IntPtr)PolyLinePoints != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*PolyLinePoints) * (NoOfPolyLinePoints * PolyDimension);
                IntPtr addrTempPolyLinePoints = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.PolyLinePoints = (double*)addrTempPolyLinePoints.ToPointer();

                for (nCount = 0; nCount < (NoOfPolyLinePoints * PolyDimension); nCount++)
                {
                    tempData.PolyLinePoints[nCount] = this.PolyLinePoints[nCount];
                }
            }
            else
            {
                tempData.PolyLinePoints = null;
            }
            tempData.NoofPolylines = NoofPolylines;
            if (NoofPolylines > 0 && (System.IntPtr)IndividualPolyLinedata != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*IndividualPolyLinedata) * NoofPolylines;
                IntPtr tempIndividualPolyLinedata = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.IndividualPolyLinedata = (ESCCEPMIPolyLine*)tempIndividualPolyLinedata.ToPointer();

                for (nCount = 0; nCount < NoofPolylines; nCount++)
                {
                    tempData.IndividualPolyLinedata[nCount] = this.IndividualPolyLinedata[nCount].Clone();
                }

            }
            else
            {
                tempData.IndividualPolyLinedata = null;
            }
            return tempData;

        }

        /// <summary>
        /// Converts back to the interop struct. The coordinates go into a new block, and each
        /// polyline's Clone2 supplies an interop entry with its own new index block; the caller
        /// owns all of these.
        /// </summary>
        public unsafe UnifiedInterop.CCEPMIPolylineData Clone2()
        {
            int nCount = 0;
            UnifiedInterop.CCEPMIPolylineData tempData = new UnifiedInterop.CCEPMIPolylineData();
            tempData.PolyDimension = PolyDimension;
            tempData.NoOfPolyLinePoints = NoOfPolyLinePoints;
            if (NoOfPolyLinePoints > 0 && (System.IntPtr)PolyLinePoints != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*PolyLinePoints) * (NoOfPolyLinePoints * PolyDimension);
                IntPtr addrTempPolyLinePoints = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.PolyLinePoints = (double*)addrTempPolyLinePoints.ToPointer();

                for (nCount = 0; nCount < (NoOfPolyLinePoints * PolyDimension); nCount++)
                {
                    tempData.PolyLinePoints[nCount] = this.PolyLinePoints[nCount];
                }
            }
            else
            {
                tempData.PolyLinePoints = null;
            }
            tempData.NoofPolylines = NoofPolylines;
            if (NoofPolylines > 0 && (System.IntPtr)IndividualPolyLinedata != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*IndividualPolyLinedata) * NoofPolylines;
                IntPtr tempIndividualPolyLinedata = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.IndividualPolyLinedata = (UnifiedInterop.CCEPMIPolyLine*)tempIndividualPolyLinedata.ToPointer();

                for (nCount = 0; nCount < NoofPolylines; nCount++)
                {
                    tempData.IndividualPolyLinedata[nCount] = this.IndividualPolyLinedata[nCount].Clone2();
                }

            }
            else
            {
                tempData.IndividualPolyLinedata = null;
            }
            return tempData;
        }
    }
}
