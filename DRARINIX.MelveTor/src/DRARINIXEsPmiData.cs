/*
 * Keeps PMI text annotations and point lists from UnifiedInterop structs as copies in memory from
 * Marshal.AllocHGlobal, and turns them back into interop structs. ESCCEPMITextData holds an array
 * of ESCCEPMITextInLine lines, each line holds an array of ESCCEPMIText runs, and the text data
 * also holds a three-double location and a three-double direction; ESCCE_Point holds a flat array
 * of doubles. Each struct follows the same pattern. The constructor copies from interop pointers
 * into new buffers, Release frees them, GetTransformed and Clone build new independent copies, and
 * Clone2 builds an interop struct again. Every copy owns its own buffers and must be released on
 * its own. Because these are value types, assigning one struct to another copies only the
 * pointers, not the buffers.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using DRARINIX.MathUtil;
using UnifiedInterop;



namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Class for Pmi data making between the EsInterop and ExchangeIterfaceLayer
    /// Enables early binding between the interfaces (CCEsPMIData.ccl)
    /// </summary>
    public struct ESCCEPMITextInLine
    {
        /// <summary>
        /// No of Characters in this line
        /// </summary>
        public int CCEPMIText_NoString;
        /// <summary>
        /// Collection of Characters CCEPMIText
        /// </summary>
        public unsafe ESCCEPMIText* CCEPMIText_StringCollection;
        /// <summary>
        /// public unsafe Constructor for Assigning the values
        /// </summary>
        /// <param name="drarinixPMIText_NoString"></param>
        /// <param name="drarinixPMIText_StringCollection"></param>
        public unsafe ESCCEPMITextInLine(int drarinixPMIText_NoString, UnifiedInterop.CCEPMIText* drarinixPMIText_StringCollection)
        {
            //Memory Allocations for 2D Array
            if (drarinixPMIText_NoString > 0)
                CCEPMIText_NoString = drarinixPMIText_NoString;
            else
                CCEPMIText_NoString = 0;
            // A count of zero or less is stored as 0 and leaves the collection null, so Release,
            // GetTransformed and Clone find nothing to walk. For example, -2 becomes 0.
            if (CCEPMIText_NoString > 0)
            {
                // The buffer size is the element size of the source interop array times the count,
                // so one block holds every run of this line.
                int memcnt = Marshal.SizeOf(drarinixPMIText_StringCollection[0]) * CCEPMIText_NoString;
                CCEPMIText_StringCollection =
                    (ESCCEPMIText*)
                    Marshal.AllocHGlobal(memcnt).ToPointer();

                // The source pointer must reach at least CCEPMIText_NoString elements; no bounds
                // are checked when it is read.
                for (int i = 0; i < CCEPMIText_NoString; i++)
                {
                    // Each run goes through the ESCCEPMIText constructor, which replaces a
                    // non-positive font with 1 and a non-positive size with 0.3 and wraps both
                    // strings in ESUSERSTRING values.
                    CCEPMIText_StringCollection[i] = new ESCCEPMIText(
                        drarinixPMIText_StringCollection[i].DRARINIX_PMIText_Font,
                        drarinixPMIText_StringCollection[i].DRARINIX_PMIText_Size,
                        drarinixPMIText_StringCollection[i].DRARINIX_PMIText_IsUnderlined,
                        drarinixPMIText_StringCollection[i].DRARINIX_PMIText_IsBold,
                        drarinixPMIText_StringCollection[i].DRARINIX_PMIText_IsInclined,
                        drarinixPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection,
                        drarinixPMIText_StringCollection[i].DRARINIX_PMIText_FontName);
                }
            }
            else
                CCEPMIText_StringCollection = null;

        }

        /// <summary>
        /// internal unsafe method for releasing memory allocated for FALine array 
        /// </summary>
        internal unsafe void Release()
        {
            // Each run's strings are released before the block that holds the runs is freed,
            // because after FreeHGlobal the elements can no longer be read.
            for (int i = 0; i < CCEPMIText_NoString; i++)
            {
                CCEPMIText_StringCollection[i].Release();
            }
            if (CCEPMIText_StringCollection != null)
                Marshal.FreeHGlobal((IntPtr)CCEPMIText_StringCollection);
            // Resetting the pointer and count makes a second Release on this same value do
            // nothing. Other struct copies made earlier by assignment still hold the old pointer.
            CCEPMIText_StringCollection = null;
            CCEPMIText_NoString = 0;
        }

        /// <summary>
        /// This returns a new line with its own run buffer. The source is left untouched, so both
        /// the source and the result need Release.
        /// </summary>
        internal unsafe ESCCEPMITextInLine GetTransformed(double[,] MatrixValue,double UnitConversion)
        {
            ESCCEPMITextInLine transESCCEPMITextInLine = new ESCCEPMITextInLine();
            // The count is copied before the null check, so a source with a count but a null
            // collection yields the same pair.
            transESCCEPMITextInLine.CCEPMIText_NoString = CCEPMIText_NoString;
            if (CCEPMIText_StringCollection != null)
            {
                // The size is taken from an ESCCEPMIText element here, unlike the constructor,
                // which measures the interop source element.
                int memcnt = Marshal.SizeOf(CCEPMIText_StringCollection[0]) * CCEPMIText_NoString;
                transESCCEPMITextInLine.CCEPMIText_StringCollection = (ESCCEPMIText*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < CCEPMIText_NoString; i++)
                {
                    // Runs carry no coordinates, so ESCCEPMIText.GetTransformed only copies them.
                    // The matrix and unit factor are passed down to keep one call shape at every
                    // level.
                    transESCCEPMITextInLine.CCEPMIText_StringCollection[i] = CCEPMIText_StringCollection[i].GetTransformed(MatrixValue, UnitConversion);
                }
            }
            else
                transESCCEPMITextInLine.CCEPMIText_StringCollection = null;
            return transESCCEPMITextInLine;
        }

        /// <summary>
        /// This is a deep copy with no scaling or matrix. The new value shares no buffer with this
        /// one and must be released separately.
        /// </summary>
        public unsafe ESCCEPMITextInLine Clone()
        {
            ESCCEPMITextInLine cloneESCCEPMITextInLine = new ESCCEPMITextInLine();
            cloneESCCEPMITextInLine.CCEPMIText_NoString = CCEPMIText_NoString;
            // A positive count alone is not enough; a null collection also gives a null copy while
            // the count is still copied.
            if (cloneESCCEPMITextInLine.CCEPMIText_NoString > 0 && CCEPMIText_StringCollection != null)
            {
                int memcnt = Marshal.SizeOf(CCEPMIText_StringCollection[0]) * CCEPMIText_NoString;
                cloneESCCEPMITextInLine.CCEPMIText_StringCollection = (ESCCEPMIText*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < CCEPMIText_NoString; i++)
                {
                    cloneESCCEPMITextInLine.CCEPMIText_StringCollection[i] = CCEPMIText_StringCollection[i].Clone();
                }
            }
            else
                cloneESCCEPMITextInLine.CCEPMIText_StringCollection = null;
            return cloneESCCEPMITextInLine;
        }


        /// <summary>
        /// This builds the interop form of the line, for handing data back across the interop
        /// layer. The Release methods in this file accept only the ES structs, so they cannot free
        /// its buffer.
        /// </summary>
        public unsafe UnifiedInterop.CCEPMITextInLine Clone2()
        {
            UnifiedInterop.CCEPMITextInLine cloneESCCEPMITextInLine = new UnifiedInterop.CCEPMITextInLine();
            cloneESCCEPMITextInLine.CCEPMIText_NoString = CCEPMIText_NoString;
            if (cloneESCCEPMITextInLine.CCEPMIText_NoString > 0 && CCEPMIText_StringCollection != null)
            {
                int memcnt = Marshal.SizeOf(CCEPMIText_StringCollection[0]) * CCEPMIText_NoString;
                // The allocation is sized from the ESCCEPMIText element, and the buffer is then
                // filled with UnifiedInterop.CCEPMIText values.
                cloneESCCEPMITextInLine.CCEPMIText_StringCollection = (UnifiedInterop.CCEPMIText*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < CCEPMIText_NoString; i++)
                {
                    // Each run is converted through ESCCEPMIText.Clone2, which also turns its two
                    // strings into interop form through ESUSERSTRING.Clone2.
                    cloneESCCEPMITextInLine.CCEPMIText_StringCollection[i] = CCEPMIText_StringCollection[i].Clone2();
                }
            }
            else
                cloneESCCEPMITextInLine.CCEPMIText_StringCollection = null;
            return cloneESCCEPMITextInLine;
        }

    }

    /// <summary>
    /// This is one PMI text annotation: character metrics, a callout type and position, an array of
    /// lines, and optional three-component location and direction buffers.
    /// </summary>
    public struct ESCCEPMITextData
    {
        /// <summary>
        /// Public double for CharSize
        /// </summary>
        public double CCEPMIText_CharSize;
        /// <summary>
        /// Public double for CharHeight
        /// </summary>
        public double CCEPMIText_CharHeight;
        /// <summary>
        /// Public double for LineSpacing
        /// </summary>
        public double CCEPMIText_LineSpacing;
        /// <summary>
        /// Public DRARINIX_CALLOUT_TYPE
        /// </summary>
        public UnifiedInterop.DRARINIX_CALLOUT_TYPE DRARINIX_PMIText_CalloutType;
        /// <summary>
        /// Public DRARINIX_CALLOUT_POSITION
        /// </summary>
        public UnifiedInterop.DRARINIX_CALLOUT_POSITION DRARINIX_PMIText_CalloutPosition;
        /// <summary>
        /// Public int for NoLines
        /// </summary>
        public int CCEPMIText_NoLInes;
        /// <summary>
        /// Public Unsafe Collection for CCEPMITextInLine
        /// </summary>
        public unsafe ESCCEPMITextInLine* CCEPMIText_DataInLineCollection;
        /// <summary>
        /// Public Unsafe double for CCEPMIText Location
        /// </summary>
        public unsafe double* DRARINIX_PMIText_Location;
        /// <summary>
        /// Public Unsafe double for CCEPMIText Direction
        /// </summary>
        public unsafe double* DRARINIX_PMIText_Direction;

        /// <summary>
        /// Public unsafe contructor for assigning the values
        /// </summary>
        /// <param name="drarinixPMIText_ChSize"></param>
        /// <param name="drarinixPMIText_chHeight"></param>
        /// <param name="drarinixPMIText_LineSpacing"></param>
        /// <param name="drarinix_PMITextCalloutType"></param>
        /// <param name="drarinixPMITextCallOutPosition"></param>
        /// <param name="drarinixPMITextNoLines"></param>
        /// <param name="drarinixPMIText_DataLineColl"></param>
        /// <param name="drarinixPMITextLocation"></param>
        /// <param name="CCEPMITextDirection"></param>
        public unsafe ESCCEPMITextData(
            double drarinixPMIText_ChSize,
            double drarinixPMIText_chHeight,
            double drarinixPMIText_LineSpacing,
            UnifiedInterop.DRARINIX_CALLOUT_TYPE drarinix_PMITextCalloutType,
            UnifiedInterop.DRARINIX_CALLOUT_POSITION drarinixPMITextCallOutPosition,
            int drarinixPMITextNoLines,
            UnifiedInterop.CCEPMITextInLine* drarinixPMIText_DataLineColl,
            double* drarinixPMITextLocation,
            double* CCEPMITextDirection)
        {
            //Assigning Common Allocated values
            if (drarinixPMIText_ChSize > 0.0)
                CCEPMIText_CharSize = drarinixPMIText_ChSize;
            else
                CCEPMIText_CharSize = 0.0;
            // Non-positive values, and NaN because any comparison with NaN is false, are stored as
            // 0.0. For example, a height of -1.5 becomes 0.0.
            if (drarinixPMIText_chHeight > 0.0)
                CCEPMIText_CharHeight = drarinixPMIText_chHeight;
            else
                CCEPMIText_CharHeight = 0.0;
            if (drarinixPMIText_LineSpacing > 0.0)
                CCEPMIText_LineSpacing = drarinixPMIText_LineSpacing;
            else
                CCEPMIText_LineSpacing = 0.0;
            // The callout enums are copied as given, without any range check.
            DRARINIX_PMIText_CalloutType = drarinix_PMITextCalloutType;
            DRARINIX_PMIText_CalloutPosition = drarinixPMITextCallOutPosition;
            //Memory Allocations for 2D Array
            if (drarinixPMITextNoLines > 0)
                CCEPMIText_NoLInes = drarinixPMITextNoLines;
            else
                CCEPMIText_NoLInes = 0;
            // Allocation is nested. Two lines of three runs each give one line block plus two run
            // blocks, and the location and direction buffers come on top of that.
            if (CCEPMIText_NoLInes > 0)
            {
                // The block size comes from the size of the first interop line times the line
                // count. This dereference needs a non-null source whenever the count is positive.
                int memcnt = Marshal.SizeOf(*drarinixPMIText_DataLineColl) * CCEPMIText_NoLInes;
                CCEPMIText_DataInLineCollection = (ESCCEPMITextInLine*)Marshal.AllocHGlobal(memcnt).ToPointer();
                {
                    for (int i = 0; i < CCEPMIText_NoLInes; i++)
                    {
                        // Each interop line is rebuilt through the ESCCEPMITextInLine constructor,
                        // which allocates and fills that line's own run buffer.
                        CCEPMIText_DataInLineCollection[i] = new ESCCEPMITextInLine(
                            drarinixPMIText_DataLineColl[i].CCEPMIText_NoString,
                            drarinixPMIText_DataLineColl[i].CCEPMIText_StringCollection);
                    }
                }
            }
            else
                CCEPMIText_DataInLineCollection = null;
            // Exactly three doubles are read from the source, so a non-null location must point to
            // at least three values. Marshal.SizeOf of a double is 8, giving a 24-byte buffer.
            if (drarinixPMITextLocation != null)
            {
                int memcnt = Marshal.SizeOf(*drarinixPMITextLocation) * 3;
                DRARINIX_PMIText_Location = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < 3; i++)
                {
                    DRARINIX_PMIText_Location[i] = drarinixPMITextLocation[i];
                }
            }
            else
                DRARINIX_PMIText_Location = null;
            // The direction is handled like the location: a null pointer stays null, and otherwise
            // three doubles are copied into a new 24-byte buffer.
            if (CCEPMITextDirection != null)
            {
                int memcnt = Marshal.SizeOf(*CCEPMITextDirection) * 3;
                DRARINIX_PMIText_Direction = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < 3; i++)
                {
                    DRARINIX_PMIText_Direction[i] = CCEPMITextDirection[i];
                }

            }
            else
                DRARINIX_PMIText_Direction = null;

        }
        /// <summary>
        /// internal unsafe method for memory releasing
        /// </summary>
        internal unsafe void Release()
        {
            // Scalars go back to zero and the enums to their INVALID members, so a released value
            // reads as empty rather than keeping stale metrics.
            CCEPMIText_CharSize = 0.0;
            CCEPMIText_CharHeight = 0.0;
            CCEPMIText_LineSpacing = 0.0;
            DRARINIX_PMIText_CalloutType = DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_INVALID;
            DRARINIX_PMIText_CalloutPosition = DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_TYPE_INVALID;
            // Every line frees its run buffer first; only then is the line block itself freed,
            // since the lines live inside it.
            for (int i = 0; i < CCEPMIText_NoLInes; i++)
            {
                CCEPMIText_DataInLineCollection[i].Release();
            }
            if (CCEPMIText_DataInLineCollection != null)
                Marshal.FreeHGlobal((IntPtr)CCEPMIText_DataInLineCollection);
            CCEPMIText_DataInLineCollection = null;
            CCEPMIText_NoLInes = 0;
            // Location and direction are freed independently, each behind its own null check, so a
            // value with only one of them set still releases cleanly.
            if (DRARINIX_PMIText_Location != null)
            {
                Marshal.FreeHGlobal((IntPtr)DRARINIX_PMIText_Location);
                DRARINIX_PMIText_Location = null;
            }
            if (DRARINIX_PMIText_Direction != null)
            {
                Marshal.FreeHGlobal((IntPtr)DRARINIX_PMIText_Direction);
                DRARINIX_PMIText_Direction = null;
            }

        }

        /// <summary>
        /// This produces a new, fully owned copy in which the location is scaled and moved by the
        /// matrix, the direction is re-oriented, and the text metrics are copied unchanged.
        /// </summary>
        internal unsafe ESCCEPMITextData GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEPMITextData transESCCEPMITextData = new ESCCEPMITextData();
            int memcnt = 0;
            transESCCEPMITextData.CCEPMIText_CharSize = CCEPMIText_CharSize;
            transESCCEPMITextData.CCEPMIText_CharHeight = CCEPMIText_CharHeight;
            transESCCEPMITextData.CCEPMIText_LineSpacing = CCEPMIText_LineSpacing;
            transESCCEPMITextData.DRARINIX_PMIText_CalloutType = DRARINIX_PMIText_CalloutType;
            transESCCEPMITextData.DRARINIX_PMIText_CalloutPosition = DRARINIX_PMIText_CalloutPosition;
            // Metrics, enums and the line count are copied as they are. Character size and line
            // spacing are not divided by UnitConversion.
            transESCCEPMITextData.CCEPMIText_NoLInes = CCEPMIText_NoLInes;
            // When there are no lines, the collection of the new struct keeps the null it got from
            // default initialization.
            if (CCEPMIText_DataInLineCollection != null)
            {
                memcnt = Marshal.SizeOf(CCEPMIText_DataInLineCollection[0]) * CCEPMIText_NoLInes;
                IntPtr MarshalPtr = Marshal.AllocHGlobal(memcnt);
                transESCCEPMITextData.CCEPMIText_DataInLineCollection =(ESCCEPMITextInLine*)MarshalPtr.ToPointer();
                for (int i = 0; i < CCEPMIText_NoLInes; i++)
                {
                    transESCCEPMITextData.CCEPMIText_DataInLineCollection[i] = CCEPMIText_DataInLineCollection[i].GetTransformed(MatrixValue, UnitConversion);
                }
            }
            // The location is first divided by UnitConversion and then transformed. For example,
            // (254, 0, 25.4) with a factor of 25.4 becomes (10, 0, 1) before the matrix is
            // applied.
            if (DRARINIX_PMIText_Location != null)
            {
                memcnt = Marshal.SizeOf(DRARINIX_PMIText_Location[0]) * 3;
                IntPtr MarshalPtr = Marshal.AllocHGlobal(memcnt);
                transESCCEPMITextData.DRARINIX_PMIText_Location = (double*)MarshalPtr.ToPointer();
                transESCCEPMITextData.DRARINIX_PMIText_Location[0] = DRARINIX_PMIText_Location[0] / UnitConversion;
                transESCCEPMITextData.DRARINIX_PMIText_Location[1] = DRARINIX_PMIText_Location[1] / UnitConversion;
                transESCCEPMITextData.DRARINIX_PMIText_Location[2] = DRARINIX_PMIText_Location[2] / UnitConversion;
                if (transESCCEPMITextData.DRARINIX_PMIText_Location != null)
                {
                    double[] normal = new double[3] {
                        transESCCEPMITextData.DRARINIX_PMIText_Location[0],
                        transESCCEPMITextData.DRARINIX_PMIText_Location[1],
                        transESCCEPMITextData.DRARINIX_PMIText_Location[2]
                    };
                    // Because the matrix acts after the division, any translation it carries
                    // applies to the already-divided coordinates.
                    normal = DRARINIX.MathUtil.Matrix4X4.TransformPoint(MatrixValue, normal);
                    // If TransformPoint returns null, the divided but untransformed coordinates
                    // stay in the buffer.
                    if (normal != null)
                    {
                        transESCCEPMITextData.DRARINIX_PMIText_Location[0] = normal[0];
                        transESCCEPMITextData.DRARINIX_PMIText_Location[1] = normal[1];
                        transESCCEPMITextData.DRARINIX_PMIText_Location[2] = normal[2];
                    }
                    normal = null;
                }
            }
            else
                transESCCEPMITextData.DRARINIX_PMIText_Location = null;
            // The direction is copied without dividing by UnitConversion; only the location is
            // scaled.
            if (DRARINIX_PMIText_Direction != null)
            {
                memcnt = Marshal.SizeOf(DRARINIX_PMIText_Direction[0]) * 3;
                transESCCEPMITextData.DRARINIX_PMIText_Direction = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();

                transESCCEPMITextData.DRARINIX_PMIText_Direction[0] = DRARINIX_PMIText_Direction[0];
                transESCCEPMITextData.DRARINIX_PMIText_Direction[1] = DRARINIX_PMIText_Direction[1];
                transESCCEPMITextData.DRARINIX_PMIText_Direction[2] = DRARINIX_PMIText_Direction[2];
                if (transESCCEPMITextData.DRARINIX_PMIText_Direction != null)
                {
                    double[] normal = new double[3] {
                        transESCCEPMITextData.DRARINIX_PMIText_Direction[0],
                        transESCCEPMITextData.DRARINIX_PMIText_Direction[1],
                        transESCCEPMITextData.DRARINIX_PMIText_Direction[2]
                    };

                    // The direction goes through Vector3DTran rather than TransformPoint, and
                    // Vector.Normalize then updates the array through ref before the three
                    // components are written back.
                    normal = VectorMath.Vector3DTran(MatrixValue, normal);
                    DRARINIX.MathUtil.Vector.Normalize(ref normal);
                    transESCCEPMITextData.DRARINIX_PMIText_Direction[0] = normal[0];
                    transESCCEPMITextData.DRARINIX_PMIText_Direction[1] = normal[1];
                    transESCCEPMITextData.DRARINIX_PMIText_Direction[2] = normal[2];
                    normal = null;
                }
            }
            else
                transESCCEPMITextData.DRARINIX_PMIText_Direction = null;
            // The caller owns every buffer of the returned struct and must call Release on it in
            // addition to the source.
            return transESCCEPMITextData;
        }
        /// <summary>
        /// This is the same traversal as GetTransformed, but it copies every value unchanged, and
        /// each line copies through ESCCEPMITextInLine.Clone.
        /// </summary>
        internal unsafe ESCCEPMITextData Clone()
        {
            ESCCEPMITextData cloneESCCEPMITextData = new ESCCEPMITextData();
            int memcnt = 0;
            cloneESCCEPMITextData.CCEPMIText_CharSize = CCEPMIText_CharSize;
            cloneESCCEPMITextData.CCEPMIText_CharHeight = CCEPMIText_CharHeight;
            cloneESCCEPMITextData.CCEPMIText_LineSpacing = CCEPMIText_LineSpacing;
            cloneESCCEPMITextData.DRARINIX_PMIText_CalloutType = DRARINIX_PMIText_CalloutType;
            cloneESCCEPMITextData.DRARINIX_PMIText_CalloutPosition = DRARINIX_PMIText_CalloutPosition;
            cloneESCCEPMITextData.CCEPMIText_NoLInes = CCEPMIText_NoLInes;
            // With no lines, the collection of the clone stays at its default null while the line
            // count is still copied.
            if (CCEPMIText_DataInLineCollection != null)
            {
                memcnt = Marshal.SizeOf(CCEPMIText_DataInLineCollection[0]) * CCEPMIText_NoLInes;
                IntPtr MarshalPtr = Marshal.AllocHGlobal(memcnt);
                cloneESCCEPMITextData.CCEPMIText_DataInLineCollection = (ESCCEPMITextInLine*)MarshalPtr.ToPointer();
                for (int i = 0; i < CCEPMIText_NoLInes; i++)
                {
                    cloneESCCEPMITextData.CCEPMIText_DataInLineCollection[i] = CCEPMIText_DataInLineCollection[i].Clone();
                }
            }
            // The location and direction are copied three doubles at a time into new buffers, so
            // the clone and the source can be released in either order.
            if (DRARINIX_PMIText_Location != null)
            {
                memcnt = Marshal.SizeOf(DRARINIX_PMIText_Location[0]) * 3;
                IntPtr MarshalPtr = Marshal.AllocHGlobal(memcnt);
                cloneESCCEPMITextData.DRARINIX_PMIText_Location = (double*)MarshalPtr.ToPointer();
                cloneESCCEPMITextData.DRARINIX_PMIText_Location[0] = DRARINIX_PMIText_Location[0];
                cloneESCCEPMITextData.DRARINIX_PMIText_Location[1] = DRARINIX_PMIText_Location[1];
                cloneESCCEPMITextData.DRARINIX_PMIText_Location[2] = DRARINIX_PMIText_Location[2];

            }
            else
                cloneESCCEPMITextData.DRARINIX_PMIText_Location = null;
            if (DRARINIX_PMIText_Direction != null)
            {
                memcnt = Marshal.SizeOf(DRARINIX_PMIText_Direction[0]) * 3;
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();

                cloneESCCEPMITextData.DRARINIX_PMIText_Direction[0] = DRARINIX_PMIText_Direction[0];
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction[1] = DRARINIX_PMIText_Direction[1];
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction[2] = DRARINIX_PMIText_Direction[2];

            }
            else
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction = null;
            return cloneESCCEPMITextData;
        }


        /// <summary>
        /// This builds the interop CCEPMITextData from this value. Its buffers come from
        /// AllocHGlobal, and no Release in this file takes the interop type.
        /// </summary>
        internal unsafe UnifiedInterop.CCEPMITextData Clone2()
        {
            UnifiedInterop.CCEPMITextData cloneESCCEPMITextData = new UnifiedInterop.CCEPMITextData();
            int memcnt = 0;
            cloneESCCEPMITextData.CCEPMIText_CharSize = CCEPMIText_CharSize;
            cloneESCCEPMITextData.CCEPMIText_CharHeight = CCEPMIText_CharHeight;
            cloneESCCEPMITextData.CCEPMIText_LineSpacing = CCEPMIText_LineSpacing;
            cloneESCCEPMITextData.DRARINIX_PMIText_CalloutType = DRARINIX_PMIText_CalloutType;
            cloneESCCEPMITextData.DRARINIX_PMIText_CalloutPosition = DRARINIX_PMIText_CalloutPosition;
            cloneESCCEPMITextData.CCEPMIText_NoLInes = CCEPMIText_NoLInes;
            if (CCEPMIText_DataInLineCollection != null)
            {
                memcnt = Marshal.SizeOf(CCEPMIText_DataInLineCollection[0]) * CCEPMIText_NoLInes;
                IntPtr MarshalPtr = Marshal.AllocHGlobal(memcnt);
                cloneESCCEPMITextData.CCEPMIText_DataInLineCollection = (UnifiedInterop.CCEPMITextInLine*)MarshalPtr.ToPointer();
                for (int i = 0; i < CCEPMIText_NoLInes; i++)
                {
                    // Each line converts through ESCCEPMITextInLine.Clone2, which in turn converts
                    // its runs with ESCCEPMIText.Clone2, so the whole tree is rebuilt in interop
                    // form.
                    cloneESCCEPMITextData.CCEPMIText_DataInLineCollection[i] = CCEPMIText_DataInLineCollection[i].Clone2();
                }
            }
            if (DRARINIX_PMIText_Location != null)
            {
                memcnt = Marshal.SizeOf(DRARINIX_PMIText_Location[0]) * 3;
                IntPtr MarshalPtr = Marshal.AllocHGlobal(memcnt);
                cloneESCCEPMITextData.DRARINIX_PMIText_Location = (double*)MarshalPtr.ToPointer();
                cloneESCCEPMITextData.DRARINIX_PMIText_Location[0] = DRARINIX_PMIText_Location[0];
                cloneESCCEPMITextData.DRARINIX_PMIText_Location[1] = DRARINIX_PMIText_Location[1];
                cloneESCCEPMITextData.DRARINIX_PMIText_Location[2] = DRARINIX_PMIText_Location[2];

            }
            else
                cloneESCCEPMITextData.DRARINIX_PMIText_Location = null;
            if (DRARINIX_PMIText_Direction != null)
            {
                memcnt = Marshal.SizeOf(DRARINIX_PMIText_Direction[0]) * 3;
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();

                cloneESCCEPMITextData.DRARINIX_PMIText_Direction[0] = DRARINIX_PMIText_Direction[0];
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction[1] = DRARINIX_PMIText_Direction[1];
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction[2] = DRARINIX_PMIText_Direction[2];

            }
            else
                cloneESCCEPMITextData.DRARINIX_PMIText_Direction = null;


            return cloneESCCEPMITextData;
        }
    }

    /// <summary>
    /// This is one formatted text run: a font index, a size, three int flags for underline, bold
    /// and inclined, and two ESUSERSTRING values for user data and font name.
    /// </summary>
    public struct ESCCEPMIText
    {
        /// <summary>
        /// Public integer attribute for DrariNix_PMIText_Font
        /// </summary>
        public int DRARINIX_PMIText_Font;
        /// <summary>
        /// Public double attribute for DRARINIX_PMIText_Size
        /// </summary>
        public double DRARINIX_PMIText_Size;
        /// <summary>
        /// Public int attribute for DRARINIX_PMIText_IsUnderlined
        /// </summary>
        public int DRARINIX_PMIText_IsUnderlined;
        /// <summary>
        /// Public int attribute for DRARINIX_PMIText_IsBold
        /// </summary>
        public int DRARINIX_PMIText_IsBold;
        /// <summary>
        /// Public int attribute for DRARINIX_PMIText_IsInclined
        /// </summary>
        public int DRARINIX_PMIText_IsInclined;
        /// <summary>
        /// Public ESUSERSTRING attribute for DRARINIX_PMIText_UserDataCollection
        /// </summary>
        public ESUSERSTRING DRARINIX_PMIText_UserDataCollection;
        /// <summary>
        /// Public ESUSERSTRING attribute for DRARINIX_PMIText_FontName
        /// </summary>
        public ESUSERSTRING DRARINIX_PMIText_FontName;

        /// <summary>
        /// Unsafe constructor for assigning values from Enovia side
        /// </summary>
        /// <param name="drarinix_PMIText_Font"></param>
        /// <param name="drarinix_PMIText_Size"></param>
        /// <param name="drarinix_PMIText_IsUnderlined"></param>
        /// <param name="drarinix_PMIText_IsBold"></param>
        /// <param name="drarinix_PMIText_IsInclined"></param>
        /// <param name="drarinix_PMIText_UserDataCollection"></param>
        /// <param name="drarinix_PMIText_FontName"></param>
        public unsafe ESCCEPMIText(int drarinix_PMIText_Font, double drarinix_PMIText_Size, int drarinix_PMIText_IsUnderlined, int drarinix_PMIText_IsBold, int drarinix_PMIText_IsInclined, UnifiedInterop.USERSTRING drarinix_PMIText_UserDataCollection, UnifiedInterop.USERSTRING drarinix_PMIText_FontName)
        {
            // A font of zero or less becomes 1, so a run always carries a positive font index
            // after construction.
            if (drarinix_PMIText_Font > 0)
                DRARINIX_PMIText_Font = drarinix_PMIText_Font;
            else
                DRARINIX_PMIText_Font = 1;
            // A size of zero or less, or NaN, becomes 0.3. For example, an incoming 0.0 is stored
            // as 0.3.
            if (drarinix_PMIText_Size > 0.0)
                DRARINIX_PMIText_Size = drarinix_PMIText_Size;
            else
                DRARINIX_PMIText_Size = 0.3;
            DRARINIX_PMIText_IsUnderlined = drarinix_PMIText_IsUnderlined;
            DRARINIX_PMIText_IsBold = drarinix_PMIText_IsBold;
            DRARINIX_PMIText_IsInclined = drarinix_PMIText_IsInclined;
            // Both strings are wrapped into ESUSERSTRING values built from the interop length and
            // data pointer, and these are what Release later passes to ESUSERSTRING.Release.
            DRARINIX_PMIText_UserDataCollection = new ESUSERSTRING(drarinix_PMIText_UserDataCollection.Length, drarinix_PMIText_UserDataCollection.StringData);
            DRARINIX_PMIText_FontName = new ESUSERSTRING(drarinix_PMIText_FontName.Length, drarinix_PMIText_FontName.StringData);
        }
        /// <summary>
        /// Local method for seting the values to 0 for Enovia side memory cleaning
        /// </summary>
        internal void Release()
        {
            // This struct allocates nothing itself; apart from zeroing its fields, its only
            // cleanup is the two ESUSERSTRING Release calls.
            DRARINIX_PMIText_Font = 0;
            DRARINIX_PMIText_Size = 0.0;
            DRARINIX_PMIText_IsUnderlined = 0;
            DRARINIX_PMIText_IsBold = 0;
            DRARINIX_PMIText_IsInclined = 0;
            DRARINIX_PMIText_UserDataCollection.Release();
            DRARINIX_PMIText_FontName.Release();
        }

        /// <summary>
        /// The matrix and unit factor are not used here, and the size is copied as it is. Only the
        /// strings are rebuilt as new ESUSERSTRING values.
        /// </summary>
        internal unsafe ESCCEPMIText GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESCCEPMIText transESCCEPMIText = new ESCCEPMIText();
            transESCCEPMIText.DRARINIX_PMIText_Font = DRARINIX_PMIText_Font;
            transESCCEPMIText.DRARINIX_PMIText_Size = DRARINIX_PMIText_Size;
            transESCCEPMIText.DRARINIX_PMIText_IsUnderlined = DRARINIX_PMIText_IsUnderlined;
            transESCCEPMIText.DRARINIX_PMIText_IsBold = DRARINIX_PMIText_IsBold;
            transESCCEPMIText.DRARINIX_PMIText_IsInclined = DRARINIX_PMIText_IsInclined;
            // The new ESUSERSTRING values are built from this run's Length and StringData, the
            // same way the constructor builds them from interop strings.
            transESCCEPMIText.DRARINIX_PMIText_UserDataCollection = new ESUSERSTRING(DRARINIX_PMIText_UserDataCollection.Length, DRARINIX_PMIText_UserDataCollection.StringData);
            transESCCEPMIText.DRARINIX_PMIText_FontName = new ESUSERSTRING(DRARINIX_PMIText_FontName.Length, DRARINIX_PMIText_FontName.StringData);
            return transESCCEPMIText;
        }

        /// <summary>
        /// This copies values the same way as GetTransformed, and is public so that
        /// ESCCEPMITextInLine.Clone can use it for each run.
        /// </summary>
        public unsafe ESCCEPMIText Clone()
        {
            ESCCEPMIText cloneESCCEPMIText = new ESCCEPMIText();
            cloneESCCEPMIText.DRARINIX_PMIText_Font = DRARINIX_PMIText_Font;
            cloneESCCEPMIText.DRARINIX_PMIText_Size = DRARINIX_PMIText_Size;
            cloneESCCEPMIText.DRARINIX_PMIText_IsUnderlined = DRARINIX_PMIText_IsUnderlined;
            cloneESCCEPMIText.DRARINIX_PMIText_IsBold = DRARINIX_PMIText_IsBold;
            cloneESCCEPMIText.DRARINIX_PMIText_IsInclined = DRARINIX_PMIText_IsInclined;
            cloneESCCEPMIText.DRARINIX_PMIText_UserDataCollection = new ESUSERSTRING(DRARINIX_PMIText_UserDataCollection.Length, DRARINIX_PMIText_UserDataCollection.StringData);
            cloneESCCEPMIText.DRARINIX_PMIText_FontName = new ESUSERSTRING(DRARINIX_PMIText_FontName.Length, DRARINIX_PMIText_FontName.StringData);
            return cloneESCCEPMIText;
        }


        public UnifiedInterop.CCEPMIText Clone2()
        {
            UnifiedInterop.CCEPMIText cloneESCCEPMIText = new UnifiedInterop.CCEPMIText();
            cloneESCCEPMIText.DRARINIX_PMIText_Font = DRARINIX_PMIText_Font;
            cloneESCCEPMIText.DRARINIX_PMIText_Size = DRARINIX_PMIText_Size;
            cloneESCCEPMIText.DRARINIX_PMIText_IsUnderlined = DRARINIX_PMIText_IsUnderlined;
            cloneESCCEPMIText.DRARINIX_PMIText_IsBold = DRARINIX_PMIText_IsBold;
            cloneESCCEPMIText.DRARINIX_PMIText_IsInclined = DRARINIX_PMIText_IsInclined;
            // Unlike Clone, the strings are converted with ESUSERSTRING.Clone2 so that the result
            // holds interop USERSTRING values.
            cloneESCCEPMIText.DRARINIX_PMIText_UserDataCollection = DRARINIX_PMIText_UserDataCollection.Clone2();
            cloneESCCEPMIText.DRARINIX_PMIText_FontName = DRARINIX_PMIText_FontName.Clone2();
            return cloneESCCEPMIText;
        }
    }

    /// <summary>
    /// A flat array of doubles with its length in DRARINIXNoPoints. Only a length of exactly 3 is
    /// treated as a single point when transforming.
    /// </summary>
    public struct ESCCE_Point
    {
        /// <summary>
        /// public int attribute for count of point values
        /// </summary>
        public int DRARINIXNoPoints;

        /// <summary>
        /// Public unsafe array of point values
        /// </summary>
        public unsafe double* DRARINIXPointData;


          

        /// <summary>
        /// The count is stored as given, even when no data is copied.
        /// </summary>
        public unsafe ESCCE_Point(int NoPoints, double* drarinixPoint)
        {
            //Assigning the Point values with settings

            DRARINIXNoPoints = NoPoints;

            // A zero count or a null source leaves the data null. Otherwise exactly NoPoints
            // doubles are read from the source, for example 6 values into a 48-byte buffer.
            if (DRARINIXNoPoints != 0 && drarinixPoint != null)
            {
                int memcnt = sizeof(double) * DRARINIXNoPoints;
                DRARINIXPointData = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < DRARINIXNoPoints; i++)
                {
                    DRARINIXPointData[i] = drarinixPoint[i];
                }
            }
            else
                DRARINIXPointData = null;
        }

        /// <summary>
        /// Unsafe contructor overloaded(PointCollection is ArrayList)
        /// Assigning arguments collection values to public collections
        /// </summary>
        /// <param name="PointArray"></param>
        public unsafe ESCCE_Point(ArrayList PointArray)
        {
            // A null list gives a count of 0 and null data. Otherwise the count is the number of
            // list entries.
            DRARINIXNoPoints = 0;
            if (PointArray != null)
            {
                    DRARINIXNoPoints = PointArray.Count;
                    int memcnt = sizeof(double) * DRARINIXNoPoints;

                    DRARINIXPointData = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();
                        
                    for (int i = 0; i < PointArray.Count; i++)
                    {
                        // Each entry is unboxed with a cast, so it must be a boxed double; a boxed
                        // int or float throws InvalidCastException.
                        DRARINIXPointData[i] = (double)PointArray[i];
                    }

            }
            else
                DRARINIXPointData = null;
        }

        /// <summary>
        /// Only the data buffer is freed and set to null, so repeated calls on the same value are
        /// harmless. DRARINIXNoPoints keeps its old value.
        /// </summary>
        internal unsafe void Release()
        {

            if (DRARINIXPointData != null)
            {
                Marshal.FreeHGlobal((IntPtr)DRARINIXPointData);
                DRARINIXPointData = null;
            }
           
        }


        /// <summary>
        /// Every value is divided by UnitConversion, and the matrix is applied only when the array
        /// holds exactly three values.
        /// </summary>
        internal unsafe ESCCE_Point GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            int j = 0;
            ESCCE_Point transESCCEPoint = new ESCCE_Point();

            transESCCEPoint.DRARINIXNoPoints = DRARINIXNoPoints;
            if (transESCCEPoint.DRARINIXNoPoints != 0 && DRARINIXPointData != null)
            {
                // The size is that of one double times the count; for example, 3 values take 24
                // bytes.
                int memcnt = Marshal.SizeOf(DRARINIXPointData[0]) * DRARINIXNoPoints;
                transESCCEPoint.DRARINIXPointData = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();

                for (j = 0; j < transESCCEPoint.DRARINIXNoPoints; j++)
                {
                    // The division is applied to every entry, whatever the length. For example,
                    // 1500 with a factor of 1000 becomes 1.5.
                    transESCCEPoint.DRARINIXPointData[j] = DRARINIXPointData[j]/UnitConversion;
                }

                // Only a length of exactly 3 is treated as one point. A length of 6, for example,
                // is divided but not passed through the matrix.
                if (transESCCEPoint.DRARINIXNoPoints == 3 && transESCCEPoint.DRARINIXPointData != null)
                {
                    double[] normal = new double[3] { 
                    transESCCEPoint.DRARINIXPointData[0], 
                    transESCCEPoint.DRARINIXPointData[1], 
                    transESCCEPoint.DRARINIXPointData[2] };

                    // If TransformPoint returns null, the three divided values stay as they are.
                    normal = DRARINIX.MathUtil.Matrix4X4.TransformPoint(MatrixValue, normal); 
                    if (normal != null)
                    {
                        transESCCEPoint.DRARINIXPointData[0] = normal[0];
                        transESCCEPoint.DRARINIXPointData[1] = normal[1];
                        transESCCEPoint.DRARINIXPointData[2] = normal[2];
                    }
                    normal = null;
                }
            }
            else
                transESCCEPoint.DRARINIXPointData = null;
            return transESCCEPoint;
        }

        /// <summary>
        /// This is a plain deep copy with no scaling. The clone owns a new buffer and needs its own
        /// Release.
        /// </summary>
        internal unsafe ESCCE_Point Clone()
        {
            ESCCE_Point cloneESCCEPoint = new ESCCE_Point();
            cloneESCCEPoint.DRARINIXNoPoints = DRARINIXNoPoints;

            // The clone keeps the count even when the source data is null, matching what the
            // constructor stores.
            if (cloneESCCEPoint.DRARINIXNoPoints != 0 && DRARINIXPointData != null)
            {
                int memcnt = sizeof(double) * DRARINIXNoPoints;

                cloneESCCEPoint.DRARINIXPointData = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < cloneESCCEPoint.DRARINIXNoPoints; i++)
                {
                    cloneESCCEPoint.DRARINIXPointData[i] = DRARINIXPointData[i];
                }

            }
            else
                cloneESCCEPoint.DRARINIXPointData = null;

            return cloneESCCEPoint;
        }


        /// <summary>
        /// This builds the interop DRARINIX_Point with a newly allocated copy of the values. No
        /// Release in this file accepts that type.
        /// </summary>
        internal unsafe UnifiedInterop.DRARINIX_Point Clone2()
        {
            UnifiedInterop.DRARINIX_Point cloneESCCEPoint = new UnifiedInterop.DRARINIX_Point();
            cloneESCCEPoint.DRARINIXNoPoints = DRARINIXNoPoints;

            if (cloneESCCEPoint.DRARINIXNoPoints != 0 && DRARINIXPointData != null)
            {
                int memcnt = sizeof(double) * DRARINIXNoPoints;

                cloneESCCEPoint.DRARINIXPointData = (double*)Marshal.AllocHGlobal(memcnt).ToPointer();
                for (int i = 0; i < cloneESCCEPoint.DRARINIXNoPoints; i++)
                {
                    cloneESCCEPoint.DRARINIXPointData[i] = DRARINIXPointData[i];
                }

            }
            else
                cloneESCCEPoint.DRARINIXPointData = null;

            return cloneESCCEPoint;
        }
    }
}
