/*
 * Keeps one polyline as a count, a type and a block of int indices in unmanaged memory from
 * AllocHGlobal. The constructor, Clone, GetTransformed and Clone2 each allocate a fresh block and
 * copy the indices one element at a time. Every value they return therefore owns its own block and
 * must be released separately. Plain assignment of the struct copies only the pointer, so two such
 * copies share one block, and only one of them may be released.
 */
using System;
using UnifiedInterop;
using System.Runtime.InteropServices;

namespace DRARINIX.MelveTor
{
    public struct ESCCEPMIPolyLine
    {
        /// <summary>
        /// Number of ints in the index block. Release and the copy methods treat the block as
        /// present only when this count is above zero and the pointer is non-null.
        /// </summary>
        public Int32 PolylinePointsCount;
        unsafe public Int32* PolyLinePointIndices;
        public UnifiedInterop.CCEPOLYLINETYPES PolylineType;

        /// <summary>
        /// Takes a deep copy of the caller's indices, so the caller keeps ownership of its own
        /// buffer.
        /// </summary>
        unsafe public ESCCEPMIPolyLine(int polyLinePointsCount, int* polyLinePointIndices, UnifiedInterop.CCEPOLYLINETYPES polyLineType)
        {
            int nIndex;
            PolylinePointsCount = polyLinePointsCount;

            if (polyLinePointsCount > 0 && (System.IntPtr)polyLinePointIndices != System.IntPtr.Zero)
            {
                // The byte size is the size of one int times the count; for example, 5 indices
                // give 4 * 5 = 20 bytes.
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*polyLinePointIndices) * PolylinePointsCount;
                IntPtr addrPolyLinePointIndices = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                PolyLinePointIndices = (int*)addrPolyLinePointIndices.ToPointer();
                for (nIndex = 0; nIndex < PolylinePointsCount; nIndex++)
                {
                    PolyLinePointIndices[nIndex] = polyLinePointIndices[nIndex];
                }
            }
            else
            {
                // A null pointer or a non-positive count leaves the pointer null but keeps the
                // count as given. A positive count with a null pointer is therefore possible,
                // which is why Release and the copy methods check both.
                PolyLinePointIndices = null;
            }

            PolylineType = polyLineType;


        }
        /// <summary>
        /// Frees the index block, then clears the count, so a second call frees nothing.
        /// </summary>
        unsafe public void Release()
        {
            if (PolylinePointsCount > 0 && (System.IntPtr)PolyLinePointIndices != System.IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)PolyLinePointIndices);
                PolyLinePointIndices = null;
            }
            PolylinePointsCount = 0;
        }
        /// <summary>
        /// Returns an independent copy of the indices and the type. The index values themselves are
        /// copied unchanged.
        /// </summary>
        unsafe public ESCCEPMIPolyLine GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEPMIPolyLine tempData = new ESCCEPMIPolyLine();
            tempData.PolylinePointsCount = PolylinePointsCount;
            if (PolylinePointsCount > 0 && (System.IntPtr)PolyLinePointIndices != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*PolyLinePointIndices) * PolylinePointsCount;
                IntPtr tempPolylinePointIndices = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.PolyLinePointIndices = (int*)tempPolylinePointIndices.ToPointer();
                for (int nCount = 0; nCount < PolylinePointsCount; nCount++)
                {
                    tempData.PolyLinePointIndices[nCount] = PolyLinePointIndices[nCount];
                }
            }
            else
            {
                tempData.PolyLinePointIndices = null;
            }
            tempData.PolylineType = PolylineType;
            return tempData;
        }

        unsafe public ESCCEPMIPolyLine Clone()
        {
            ESCCEPMIPolyLine tempData = new ESCCEPMIPolyLine();
            tempData.PolylinePointsCount = PolylinePointsCount;
            if (PolylinePointsCount > 0 && (System.IntPtr)PolyLinePointIndices != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*PolyLinePointIndices) * PolylinePointsCount;
                IntPtr tempPolylinePointIndices = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.PolyLinePointIndices = (int*)tempPolylinePointIndices.ToPointer();
                for (int nCount = 0; nCount < PolylinePointsCount; nCount++)
                {
                    tempData.PolyLinePointIndices[nCount] = PolyLinePointIndices[nCount];
                }
            }
            else
            {
                tempData.PolyLinePointIndices = null;
            }
            tempData.PolylineType = PolylineType;
            return tempData;
        }

        /// <summary>
        /// Builds the interop polyline with its own new unmanaged copy of the indices. That block
        /// also comes from AllocHGlobal and belongs to whoever receives the result.
        /// </summary>
        unsafe public UnifiedInterop.CCEPMIPolyLine Clone2()
        {
            UnifiedInterop.CCEPMIPolyLine tempData = new UnifiedInterop.CCEPMIPolyLine();
            tempData.PolylinePointsCount = PolylinePointsCount;
            if (PolylinePointsCount > 0 && (System.IntPtr)PolyLinePointIndices != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*PolyLinePointIndices) * PolylinePointsCount;
                IntPtr tempPolylinePointIndices = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.PolyLinePointIndices = (int*)tempPolylinePointIndices.ToPointer();
                for (int nCount = 0; nCount < PolylinePointsCount; nCount++)
                {
                    tempData.PolyLinePointIndices[nCount] = PolyLinePointIndices[nCount];
                }
            }
            else
            {
                tempData.PolyLinePointIndices = null;
            }
            tempData.PolylineType = PolylineType;
            return tempData;
        }
    }
}
