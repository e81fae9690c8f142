/*
 * Deep-copies a datum annotation from the UnifiedInterop layout into a struct whose lower text
 * lines and leader callout positions live in AllocHGlobal blocks, and offers Release,
 * GetTransformed, Clone and Clone2 over that storage. Every copy path runs in the same order: the
 * generic part first, then the lower text table filled entry by entry through the text type's own
 * constructor, transform or clone, then the leader positions copied as raw ints. The leader count
 * is always read from the generic part, so that part must be in place before the leader block is
 * sized. Each ESCCEGenericPMIDatum returned holds its own blocks, to be freed with Release, while
 * a plain struct assignment shares the same pointers.
 */
using System;
using UnifiedInterop;
using System.Web.UI;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Datum annotation made of a generic annotation part, a lower text line collection and
    /// per-leader callout positions. The number of leaders comes from DatumGeneric.CCEPMI_NoLeader
    /// and is not stored on its own.
    /// </summary>
    public struct ESCCEGenericPMIDatum
    {
        public ESCCEGenericPMIAnnotation DatumGeneric;
        public Int32 CCEPMI_NoTextLineCollection_Lower;
        unsafe public ESCCEPMITextData* CCEPMI_TextLineCollection_Lower;
        unsafe public UnifiedInterop.DRARINIX_CALLOUT_POSITION* DRARINIX_LeaderPosition;



        /// <summary>
        /// Deep-copies the interop datum. The generic part, the lower text lines and the leader
        /// positions each get their own unmanaged storage.
        /// </summary>
        unsafe public ESCCEGenericPMIDatum(UnifiedInterop.DRARINIXGenericPMIAnnotation datumGeneric, int NoLowerText,
            UnifiedInterop.CCEPMITextData* drarinixPMITextLower, UnifiedInterop.DRARINIX_CALLOUT_POSITION* drarinix_LeaderType)
        {
            // Shared loop counter for the text copy and the leader copy; each loop resets it to 0
            // before use.
            int nCount;

            // Built before anything else because the leader block further down takes its size from
            // this part's CCEPMI_NoLeader; the interop fields are handed over one by one.
            DatumGeneric = new ESCCEGenericPMIAnnotation(datumGeneric.CCEPMI_PMIType, datumGeneric.CCEPMI_Associated_EntityType,
                datumGeneric.CCEPMI_Associated_EntityID, datumGeneric.CCEPMI_NoTextLineCollection, datumGeneric.CCEPMI_TextLineCollection,
                datumGeneric.CCEPMI_ViewPlane, datumGeneric.CCEPMI_IsViewNormal, datumGeneric.CCEPMI_LeaderPosition, datumGeneric.CCEPMI_NoLeader,
                datumGeneric.CCEPMI_Leader, datumGeneric.CCEPMI_NoTail, datumGeneric.CCEPMI_Tail);

            // The count is stored as passed in; the table below is only allocated when it is
            // positive and the source pointer is set.
            CCEPMI_NoTextLineCollection_Lower = NoLowerText;
            if (CCEPMI_NoTextLineCollection_Lower > 0 && (System.IntPtr)drarinixPMITextLower != System.IntPtr.Zero)
            {
                // Block size is the marshalled size of one source text entry times the line count;
                // for example, 3 lines of 40-byte entries take 120 bytes.
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*drarinixPMITextLower) * CCEPMI_NoTextLineCollection_Lower;
                IntPtr addrCCEPMI_TextLineCollection_Lower = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                CCEPMI_TextLineCollection_Lower = (ESCCEPMITextData*)addrCCEPMI_TextLineCollection_Lower.ToPointer();
                for (nCount = 0; nCount < CCEPMI_NoTextLineCollection_Lower; nCount++)
                {
                    // Each slot is written with a new ESCCEPMITextData built from the source
                    // entry's fields; AllocHGlobal memory is not zeroed, so every slot has to be
                    // written here.
                    CCEPMI_TextLineCollection_Lower[nCount] = new ESCCEPMITextData(drarinixPMITextLower[nCount].CCEPMIText_CharSize,
                        drarinixPMITextLower[nCount].CCEPMIText_CharHeight,
                        drarinixPMITextLower[nCount].CCEPMIText_LineSpacing, drarinixPMITextLower[nCount].DRARINIX_PMIText_CalloutType,
                        drarinixPMITextLower[nCount].DRARINIX_PMIText_CalloutPosition, drarinixPMITextLower[nCount].CCEPMIText_NoLInes,
                        drarinixPMITextLower[nCount].CCEPMIText_DataInLineCollection, drarinixPMITextLower[nCount].DRARINIX_PMIText_Location,
                        drarinixPMITextLower[nCount].DRARINIX_PMIText_Direction);
                }
            }
            else
            {
                // Null marks an absent table; Release still passes it to FreeHGlobal, which does
                // nothing for a zero pointer.
                CCEPMI_TextLineCollection_Lower = null;
            }

            // The leader array is sized by the generic part's leader count, so DatumGeneric has to
            // be built first.
            if (DatumGeneric.CCEPMI_NoLeader > 0 && (System.IntPtr)drarinix_LeaderType != System.IntPtr.Zero)
            {
                // Each callout position is copied as an int, which assumes the enum's underlying
                // type is 4 bytes wide.
                int len = sizeof(UnifiedInterop.DRARINIX_CALLOUT_POSITION) * DatumGeneric.CCEPMI_NoLeader;
                // For example, 3 leaders with a 4-byte enum take 12 bytes.
                IntPtr addrDRARINIX_LeaderPosition = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                DRARINIX_LeaderPosition = (UnifiedInterop.DRARINIX_CALLOUT_POSITION*)addrDRARINIX_LeaderPosition.ToPointer();
                for (nCount = 0; nCount < DatumGeneric.CCEPMI_NoLeader; nCount++)
                {
                    ((int*)DRARINIX_LeaderPosition)[nCount] = ((int*)drarinix_LeaderType)[nCount];
                }
            }
            else
            {
                // No leaders or no source array leaves the leader block null.
                DRARINIX_LeaderPosition = null;
            }


        }

        /// <summary>
        /// Releases the nested generic part and the text entries. The text table and
        /// leader-position blocks are passed to FreeHGlobal and then set to null.
        /// </summary>
        internal unsafe void Release()
        {
            // The generic part frees its own storage through its Release before the lower lines
            // and leaders are handled.
            DatumGeneric.Release();

            // Each text entry frees its nested storage before the table holding them is freed;
            // reversing the order would read freed memory.
            for (int nCount = 0; nCount < CCEPMI_NoTextLineCollection_Lower; nCount++)
            {
                CCEPMI_TextLineCollection_Lower[nCount].Release();
            }
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)CCEPMI_TextLineCollection_Lower);
            CCEPMI_TextLineCollection_Lower = null;
            // Zeroing the count makes the entry loop above run zero times on a repeat call, and
            // the nulled pointer turns the table free into a no-op.
            CCEPMI_NoTextLineCollection_Lower = 0;

            // Freed by pointer alone; no leader count is consulted here.
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)DRARINIX_LeaderPosition);
            DRARINIX_LeaderPosition = null;
        }


        /// <summary>
        /// The generic part gets the real matrix. Lower text lines get an identity matrix, so only
        /// UnitConversion affects them.
        /// </summary>
        unsafe public ESCCEGenericPMIDatum GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            // Starts from a zeroed struct, so any block not allocated below stays null.
            ESCCEGenericPMIDatum tempData = new ESCCEGenericPMIDatum();
            // Only the generic part receives the caller's matrix; its own GetTransformed applies
            // both the matrix and the unit factor.
            tempData.DatumGeneric = this.DatumGeneric.GetTransformed(MatrixValue, UnitConversion);

            // Builds a 4x4 identity matrix; for example, row 2 is 0,0,1,0.
            double[,] UnitMatrix = new double[4, 4];
            for (int rowIndex = 0; rowIndex < 4; rowIndex++)
            {
                for (int colIndex = 0; colIndex < 4; colIndex++)
                {
                    if (rowIndex == colIndex)
                    {
                        UnitMatrix[rowIndex, colIndex] = 1;
                    }
                    else
                    {
                        UnitMatrix[rowIndex, colIndex] = 0;
                    }
                }
            }

            // Same count as the source; the new table gets its own block.
            tempData.CCEPMI_NoTextLineCollection_Lower = CCEPMI_NoTextLineCollection_Lower;
            if (tempData.CCEPMI_NoTextLineCollection_Lower > 0 && (System.IntPtr)CCEPMI_TextLineCollection_Lower != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*CCEPMI_TextLineCollection_Lower) * tempData.CCEPMI_NoTextLineCollection_Lower;
                IntPtr tempLowerTextData = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.CCEPMI_TextLineCollection_Lower = (ESCCEPMITextData*)tempLowerTextData.ToPointer();
                for (int count = 0; count < CCEPMI_NoTextLineCollection_Lower; count++)
                {
                    // With UnitMatrix in place, ESCCEPMITextData.GetTransformed receives the real
                    // UnitConversion but no rotation or translation.
                    tempData.CCEPMI_TextLineCollection_Lower[count] = this.CCEPMI_TextLineCollection_Lower[count].GetTransformed(UnitMatrix, UnitConversion);
                }
            }
            else
            {
                tempData.CCEPMI_TextLineCollection_Lower = null;
            }

            // Leader positions are enum values, not coordinates, so they are copied without
            // change.
            if (DatumGeneric.CCEPMI_NoLeader > 0 && (System.IntPtr)this.DRARINIX_LeaderPosition != System.IntPtr.Zero)
            {
                int len = sizeof(UnifiedInterop.DRARINIX_CALLOUT_POSITION) * DatumGeneric.CCEPMI_NoLeader;
                IntPtr tempDRARINIX_LeaderPosition = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.DRARINIX_LeaderPosition = (UnifiedInterop.DRARINIX_CALLOUT_POSITION*)tempDRARINIX_LeaderPosition.ToPointer();
                for (int count = 0; count < DatumGeneric.CCEPMI_NoLeader; count++)
                {
                    ((int*)tempData.DRARINIX_LeaderPosition)[count] = ((int*)DRARINIX_LeaderPosition)[count];
                }
            }
            else
            {
                tempData.DRARINIX_LeaderPosition = null;
            }
            // The result owns fresh blocks apart from this instance, so the two must be released
            // separately.
            return tempData;

        }

        /// <summary>
        /// Deep copy; every nested unmanaged buffer is allocated again.
        /// </summary>
        unsafe public ESCCEGenericPMIDatum Clone()
        {
            ESCCEGenericPMIDatum tempData = new ESCCEGenericPMIDatum();
            // The generic part is copied through its own Clone before the lower lines and leaders.
            tempData.DatumGeneric = this.DatumGeneric.Clone();

            tempData.CCEPMI_NoTextLineCollection_Lower = CCEPMI_NoTextLineCollection_Lower;
            if (tempData.CCEPMI_NoTextLineCollection_Lower > 0 && (System.IntPtr)CCEPMI_TextLineCollection_Lower != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*CCEPMI_TextLineCollection_Lower) * tempData.CCEPMI_NoTextLineCollection_Lower;
                IntPtr tempLowerTextData = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.CCEPMI_TextLineCollection_Lower = (ESCCEPMITextData*)tempLowerTextData.ToPointer();
                for (int count = 0; count < CCEPMI_NoTextLineCollection_Lower; count++)
                {
                    // Entries are copied through ESCCEPMITextData.Clone rather than by a raw
                    // memory copy, so that type's own copy logic applies to each line.
                    tempData.CCEPMI_TextLineCollection_Lower[count] = this.CCEPMI_TextLineCollection_Lower[count].Clone();
                }
            }
            else
            {
                tempData.CCEPMI_TextLineCollection_Lower = null;
            }

            // This shares the source pointer only briefly. It is replaced by a new copy below when
            // leaders exist, or set to null otherwise.
            tempData.DRARINIX_LeaderPosition = DRARINIX_LeaderPosition;
            if (DatumGeneric.CCEPMI_NoLeader > 0 && (System.IntPtr)DRARINIX_LeaderPosition != System.IntPtr.Zero)
            {
                int len = sizeof(UnifiedInterop.DRARINIX_CALLOUT_POSITION) * DatumGeneric.CCEPMI_NoLeader;
                IntPtr tempDRARINIX_LeaderPosition = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.DRARINIX_LeaderPosition = (UnifiedInterop.DRARINIX_CALLOUT_POSITION*)tempDRARINIX_LeaderPosition.ToPointer();
                for (int count = 0; count < DatumGeneric.CCEPMI_NoLeader; count++)
                {
                    ((int*)tempData.DRARINIX_LeaderPosition)[count] = ((int*)DRARINIX_LeaderPosition)[count];
                }
            }
            else
            {
                tempData.DRARINIX_LeaderPosition = null;
            }
            return tempData;
        }
        /// <summary>
        /// Deep copy into the UnifiedInterop datum layout.
        /// </summary>
        unsafe public UnifiedInterop.DRARINIXGenericPMIDatum Clone2()
        {
            // Same steps as Clone, but every level converts through Clone2, so the result uses the
            // UnifiedInterop layout.
            UnifiedInterop.DRARINIXGenericPMIDatum tempData = new UnifiedInterop.DRARINIXGenericPMIDatum();
            tempData.DatumGeneric = this.DatumGeneric.Clone2();

            tempData.CCEPMI_NoTextLineCollection_Lower = CCEPMI_NoTextLineCollection_Lower;
            if (tempData.CCEPMI_NoTextLineCollection_Lower > 0 && (System.IntPtr)CCEPMI_TextLineCollection_Lower != System.IntPtr.Zero)
            {
                int len = System.Runtime.InteropServices.Marshal.SizeOf(*CCEPMI_TextLineCollection_Lower) * tempData.CCEPMI_NoTextLineCollection_Lower;
                IntPtr tempLowerTextData = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.CCEPMI_TextLineCollection_Lower = (UnifiedInterop.CCEPMITextData*)tempLowerTextData.ToPointer();
                for (int count = 0; count < CCEPMI_NoTextLineCollection_Lower; count++)
                {
                    // Each interop slot is filled by the text entry's Clone2, which produces the
                    // UnifiedInterop text layout.
                    tempData.CCEPMI_TextLineCollection_Lower[count] = this.CCEPMI_TextLineCollection_Lower[count].Clone2();
                }
            }
            else
            {
                tempData.CCEPMI_TextLineCollection_Lower = null;
            }

            // As in Clone, this source pointer is only a placeholder until the branch below
            // replaces it with a new block or null.
            tempData.DRARINIX_LeaderPosition = DRARINIX_LeaderPosition;
            if (DatumGeneric.CCEPMI_NoLeader > 0 && (System.IntPtr)DRARINIX_LeaderPosition != System.IntPtr.Zero)
            {
                int len = sizeof(UnifiedInterop.DRARINIX_CALLOUT_POSITION) * DatumGeneric.CCEPMI_NoLeader;
                IntPtr tempDRARINIX_LeaderPosition = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
                tempData.DRARINIX_LeaderPosition = (UnifiedInterop.DRARINIX_CALLOUT_POSITION*)tempDRARINIX_LeaderPosition.ToPointer();
                for (int count = 0; count < DatumGeneric.CCEPMI_NoLeader; count++)
                {
                    ((int*)tempData.DRARINIX_LeaderPosition)[count] = ((int*)DRARINIX_LeaderPosition)[count];
                }
            }
            else
            {
                tempData.DRARINIX_LeaderPosition = null;
            }
            return tempData;
        }
    }
}
