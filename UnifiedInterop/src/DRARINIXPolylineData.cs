using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// PolyTypes and PrimeIndices are 16-bit arrays; their lengths come from the two length fields,
    /// not from the pointers.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIXPolylineData
    {

        //Dimension of Polylines of the text.
        public Int32 PolyDimension;

        // Number of different polyline types in the array
        public Int32 PrimIndexLength;

        //Total number of polylines in the text
        public Int32 PolyTypesLength;

        //Array containing polyline types
        public unsafe Int16* PolyTypes;

         //Array containing No of poly line points to be taken for reconstruction of a poly line.
        public unsafe Int16* PrimeIndices;


        //Array containing polyline data of the text.
        public unsafe double* PolyLines;
    }
}
