/*
 * Holds one surface-roughness annotation in a layout that mixes managed fields with unmanaged
 * buffers, and manages the lifetime of those buffers. The constructor deep-copies caller data into
 * HGlobal memory for the anchor point, direction, leaders and tails, and rebuilds each text line
 * from its source. Release frees that memory and resets the fields to fixed values.
 * GetTransformed, Clone and Clone2 each build a new instance with buffers of its own, so the
 * source and the result are released independently. GetTransformed also rescales lengths by a unit
 * factor and moves the view plane by a caller matrix, while Clone2 copies into the UnifiedInterop
 * counterpart type.
 */
using System;

namespace DRARINIX.MelveTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Only pointers are copied when this struct is copied by value, so two copies share the same
    /// unmanaged buffers, and releasing one frees memory the other still points to. Clone, Clone2
    /// and GetTransformed are the ways to get separate buffers.
    /// </summary>
    public struct ESCCEGenericPMIRoughness
    {
        /// <summary>
        /// Set from the constructor's EntityType and copied unchanged by every copy method; Release
        /// resets it to NULLDATASUBTYPE.
        /// </summary>
        public UnifiedInterop.ESDATASUBTYPE CCEPMI_PMIType;
        public UnifiedInterop.ESDATASUBTYPE CCEPMI_Associated_EntityType;
        /// <summary>
        /// Identifies the entity this annotation is attached to; copied through unchanged and reset
        /// to 0 by Release.
        /// </summary>
        public Int32 CCEPMI_Associated_EntityID;
        /// <summary>
        /// Kept as Int32 rather than bool for the interop layout; every method copies the value as
        /// is, and Release sets it to 0.
        /// </summary>
        public Int32 CCEPMI_IsRoughnessInverted;
        public Int32 CCEPMI_IsViewNormal;
        /// <summary>
        /// Marshaled inline as exactly 16 doubles, the size of the 4x4 identity built when no view
        /// plane is given. GetTransformed treats entries 3, 7 and 11 as lengths.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public double[] CCEPMI_ViewPlane;
        public UnifiedInterop.DRARINIX_CALLOUT_POSITION CCEPMI_Roughness_AnchorPosition;
        /// <summary>
        /// Either null or a three-double block from AllocHGlobal that this instance owns and
        /// Release frees.
        /// </summary>
        unsafe public double* CCEPMI_Roughness_AnchorPoint; //POINT3
        /// <summary>
        /// Same ownership as the anchor point. GetTransformed normalizes this vector but does not
        /// divide it by the unit factor.
        /// </summary>
        unsafe public double* CCEPMI_Roughness_Direction; //POINT3
        /// <summary>
        /// Release resets this to SCRATCH.
        /// </summary>
        public UnifiedInterop.DRARINIX_ROUGHNESS_SYMBOL CCEPMI_Roughness_Symbol;
        /// <summary>
        /// Each of the text-line members is rebuilt, cloned, transformed or released one at a time,
        /// in the same order in every method.
        /// </summary>
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_MaxLimit;
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_MinLimit;
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_MachiningAllowance;
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_Treatment;
        public UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL CCEPMI_Roughness_SurfaceLaySymbol;
        public ESCCEPMITextInLine CCEPMI_Roughness_SurfaceLay_TextUserDefined;
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_Other;
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_FirstCutoff;
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_SecondCutoff;
        public ESCCEPMITextInLine CCEPMI_Roughness_Text_Roughness;
        /// <summary>
        /// Release resets this to HORIZONTAL.
        /// </summary>
        public UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION CCEPMI_LeaderPosition;
        /// <summary>
        /// Loop bound for the leader buffer in Release and the copy methods, so it has to match the
        /// number of elements allocated whenever CCEPMI_Leader is non-null.
        /// </summary>
        public Int32 CCEPMI_NoLeader;
        /// <summary>
        /// Block of CCEPMI_NoLeader ESCCELeader values in HGlobal memory owned by this instance, or
        /// null.
        /// </summary>
        unsafe public ESCCELeader* CCEPMI_Leader; //DRARINIXLeader
        /// <summary>
        /// Loop bound for the tail buffer, with the same rule as CCEPMI_NoLeader.
        /// </summary>
        public Int32 CCEPMI_NoTail;
        unsafe public ESCCETail* CCEPMI_Tail; //DRARINIXTail

        /// <summary>
        /// Deep-copies every argument, so the caller keeps ownership of its own arrays and
        /// pointers. The text lines, leaders and tails arrive as UnifiedInterop types and are
        /// rebuilt here as the ES types this struct stores.
        /// </summary>
        unsafe public ESCCEGenericPMIRoughness(UnifiedInterop.ESDATASUBTYPE EntityType,
                                         UnifiedInterop.ESDATASUBTYPE AssEntityType,
                                         Int32 EntityID,
                                         Int32 IsInvertered,
                                         Int32 IsViewnormal, double[] ViewPlane,
                                         UnifiedInterop.DRARINIX_CALLOUT_POSITION AnchorPosition, double* AnchorPoint, double* RoughnessDirection,
                                         UnifiedInterop.DRARINIX_ROUGHNESS_SYMBOL RoughnessSymbol, UnifiedInterop.CCEPMITextInLine MaxLimit,
                                         UnifiedInterop.CCEPMITextInLine MinLimit, UnifiedInterop.CCEPMITextInLine MachiningAllowance,
                                         UnifiedInterop.CCEPMITextInLine Treatment, UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL SurfaceLaySymbol,
                                         UnifiedInterop.CCEPMITextInLine SurfaceLayText, UnifiedInterop.CCEPMITextInLine RoughnessOther,
                                         UnifiedInterop.CCEPMITextInLine FirstCutoff, UnifiedInterop.CCEPMITextInLine SecondCutoff,
                                         UnifiedInterop.CCEPMITextInLine Roughness, UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION LeaderPosition,
                                         Int32 NoLeader, UnifiedInterop.DRARINIXLeader* LeaderCollection, Int32 NoTail, UnifiedInterop.DRARINIXTail* TailCollection)
        {
            this.CCEPMI_PMIType = EntityType;
            this.CCEPMI_Associated_EntityType = AssEntityType;
            this.CCEPMI_Associated_EntityID = EntityID;
            this.CCEPMI_IsRoughnessInverted = IsInvertered;
            this.CCEPMI_IsViewNormal = IsViewnormal;
            // The caller's array is copied element by element rather than kept, and its length is
            // taken as given, not forced to 16.
            if (ViewPlane != null)
            {
                this.CCEPMI_ViewPlane = new double[ViewPlane.Length];
                for (Int32 i = 0; i < ViewPlane.Length; i++)
                {
                    this.CCEPMI_ViewPlane[i] = ViewPlane[i];
                }
            }
            else
            {
                // A null view plane becomes the 4x4 identity in row-major order. Entries 0, 5, 10
                // and 15 are the diagonal.
                this.CCEPMI_ViewPlane = new double[16];
                for (Int32 i = 0; i < this.CCEPMI_ViewPlane.Length; i++)
                {
                    this.CCEPMI_ViewPlane[i] = 0.0;
                }
                this.CCEPMI_ViewPlane[0] = 1.0;
                this.CCEPMI_ViewPlane[5] = 1.0;
                this.CCEPMI_ViewPlane[10] = 1.0;
                this.CCEPMI_ViewPlane[15] = 1.0;
            }
            this.CCEPMI_Roughness_AnchorPosition = AnchorPosition;
            // A null anchor point leaves the field null, and no memory is allocated for it.
            if (AnchorPoint != (double*)0)
            {
                // Marshal.SizeOf of the boxed double is 8, so nLength is 8 * 3 = 24 bytes, room
                // for an x, y, z triple.
                Int32 nLength = Marshal.SizeOf(*AnchorPoint) * 3;
                CCEPMI_Roughness_AnchorPoint = (double*)Marshal.AllocHGlobal(nLength).ToPointer();
                for (Int32 i = 0; i < 3; i++)
                {
                    // Exactly three values are read, so a non-null AnchorPoint has to point at no
                    // fewer than three doubles.
                    this.CCEPMI_Roughness_AnchorPoint[i] = AnchorPoint[i];
                }
            }
            else
            {
                CCEPMI_Roughness_AnchorPoint = (double*)0;
            }
            // Handled the same way as the anchor point: a null input gives a null field, otherwise
            // a 24-byte copy.
            if (RoughnessDirection != (double*)0)
            {
                Int32 nLength = Marshal.SizeOf(*RoughnessDirection) * 3;
                CCEPMI_Roughness_Direction = (double*)Marshal.AllocHGlobal(nLength).ToPointer();
                for (Int32 i = 0; i < 3; i++)
                {
                    this.CCEPMI_Roughness_Direction[i] = RoughnessDirection[i];
                }
            }
            else
            {
                CCEPMI_Roughness_Direction = (double*)0;
            }
            this.CCEPMI_Roughness_Symbol = RoughnessSymbol;
            // Each text line is rebuilt through the ESCCEPMITextInLine constructor from the
            // source's string count and string collection, rather than assigned directly.
            this.CCEPMI_Roughness_Text_MaxLimit = new ESCCEPMITextInLine(MaxLimit.CCEPMIText_NoString, MaxLimit.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_Text_MinLimit = new ESCCEPMITextInLine(MinLimit.CCEPMIText_NoString, MinLimit.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_Text_MachiningAllowance = new ESCCEPMITextInLine(MachiningAllowance.CCEPMIText_NoString, MachiningAllowance.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_Text_Treatment = new ESCCEPMITextInLine(Treatment.CCEPMIText_NoString, Treatment.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_SurfaceLaySymbol = SurfaceLaySymbol;
            this.CCEPMI_Roughness_SurfaceLay_TextUserDefined = new ESCCEPMITextInLine(SurfaceLayText.CCEPMIText_NoString, SurfaceLayText.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_Text_Other = new ESCCEPMITextInLine(RoughnessOther.CCEPMIText_NoString, RoughnessOther.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_Text_FirstCutoff = new ESCCEPMITextInLine(FirstCutoff.CCEPMIText_NoString, FirstCutoff.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_Text_SecondCutoff = new ESCCEPMITextInLine(SecondCutoff.CCEPMIText_NoString, SecondCutoff.CCEPMIText_StringCollection);
            this.CCEPMI_Roughness_Text_Roughness = new ESCCEPMITextInLine(Roughness.CCEPMIText_NoString, Roughness.CCEPMIText_StringCollection);
            this.CCEPMI_LeaderPosition = LeaderPosition;
            this.CCEPMI_NoLeader = NoLeader;
            // A buffer is made only when the count is positive and the pointer is non-null.
            // Otherwise CCEPMI_Leader stays null while CCEPMI_NoLeader keeps the value passed in.
            // Release checks the pointer before it uses the count.
            if (this.CCEPMI_NoLeader > 0 && LeaderCollection != (UnifiedInterop.DRARINIXLeader*)0)
            {
                // The byte size comes from Marshal.SizeOf of the source element type times the
                // count; for example, 3 leaders of an 8-byte-sized type give 24 bytes.
                Int32 nLength = Marshal.SizeOf(*LeaderCollection) * this.CCEPMI_NoLeader;
                CCEPMI_Leader = (ESCCELeader*)Marshal.AllocHGlobal(nLength).ToPointer();
                for (Int32 i = 0; i < this.CCEPMI_NoLeader; i++)
                {
                    // Each leader is rebuilt from the source's point count, point collection and
                    // arrow type.
                    this.CCEPMI_Leader[i] = new ESCCELeader(LeaderCollection[i].DRARINIXLeader_NoPoints, LeaderCollection[i].DRARINIXLeader_PointCollection, LeaderCollection[i].DRARINIXLeader_ArrowType);
                }
            }
            else
            {
                CCEPMI_Leader = (ESCCELeader*)0;
            }
            this.CCEPMI_NoTail = NoTail;
            // Same rule as the leaders: a positive count and a non-null pointer are both required,
            // or the tail pointer stays null.
            if (this.CCEPMI_NoTail > 0 && TailCollection != (UnifiedInterop.DRARINIXTail*)0)
            {
                Int32 nLength = Marshal.SizeOf(*TailCollection) * this.CCEPMI_NoTail;
                CCEPMI_Tail = (ESCCETail*)Marshal.AllocHGlobal(nLength).ToPointer();
                for (Int32 i = 0; i < this.CCEPMI_NoTail; i++)
                {
                    // Each tail is rebuilt from the source's type, direction, point count and
                    // point collection.
                    this.CCEPMI_Tail[i] = new ESCCETail(TailCollection[i].DRARINIXTail_Type, TailCollection[i].DRARINIXTail_Direction, TailCollection[i].DRARINIXTail_NoPoints, TailCollection[i].DRARINIXTail_PointCollection);
                }
            }
            else
            {
                CCEPMI_Tail = (ESCCETail*)0;
            }
        }

        /// <summary>
        /// Frees every unmanaged block this instance owns and resets each field, using fixed enum
        /// members such as UP, SCRATCH and HORIZONTAL as reset values. It acts on the variable it
        /// is called on, so other by-value copies still hold the old pointers.
        /// </summary>
        internal unsafe void Release()
        {
            Int32 i = 0;
            CCEPMI_PMIType = UnifiedInterop.ESDATASUBTYPE.NULLDATASUBTYPE;
            CCEPMI_Associated_EntityType = UnifiedInterop.ESDATASUBTYPE.NULLDATASUBTYPE;
            CCEPMI_Associated_EntityID = 0;
            CCEPMI_IsRoughnessInverted = 0;
            CCEPMI_IsViewNormal = 0;
            // The managed view-plane array is dropped, not freed; the garbage collector reclaims
            // it.
            CCEPMI_ViewPlane = null;
            CCEPMI_Roughness_AnchorPosition = UnifiedInterop.DRARINIX_CALLOUT_POSITION.UP;
            // After a block is freed its pointer is set to null, so a second Release on the same
            // variable skips these blocks instead of freeing them again.
            if (CCEPMI_Roughness_AnchorPoint != (double*)0)
            {
                Marshal.FreeHGlobal((IntPtr)CCEPMI_Roughness_AnchorPoint);
                CCEPMI_Roughness_AnchorPoint = (double*)0;
            }
            if (CCEPMI_Roughness_Direction != (double*)0)
            {
                Marshal.FreeHGlobal((IntPtr)CCEPMI_Roughness_Direction);
                CCEPMI_Roughness_Direction = (double*)0;
            }
            CCEPMI_Roughness_Symbol = UnifiedInterop.DRARINIX_ROUGHNESS_SYMBOL.SCRATCH;
            // Each text line releases its own contents through its Release method.
            CCEPMI_Roughness_Text_MaxLimit.Release();
            CCEPMI_Roughness_Text_MinLimit.Release();
            CCEPMI_Roughness_Text_MachiningAllowance.Release();
            CCEPMI_Roughness_Text_Treatment.Release();
            CCEPMI_Roughness_SurfaceLaySymbol = UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_SURFACE_LAY_MA_MULTIDIRECTION;
            CCEPMI_Roughness_SurfaceLay_TextUserDefined.Release();
            CCEPMI_Roughness_Text_Other.Release();
            CCEPMI_Roughness_Text_FirstCutoff.Release();
            CCEPMI_Roughness_Text_SecondCutoff.Release();
            CCEPMI_Roughness_Text_Roughness.Release();
            CCEPMI_LeaderPosition = UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION.HORIZONTAL;
            if (CCEPMI_Leader != (ESCCELeader*)0)
            {
                // Each leader's own Release runs before the block holding the leaders is freed,
                // because once FreeHGlobal runs the elements can no longer be reached.
                for (i = 0; i < this.CCEPMI_NoLeader; i++)
                {
                    CCEPMI_Leader[i].Release();
                }
                Marshal.FreeHGlobal((IntPtr)CCEPMI_Leader);
            }
            // The pointer and count are cleared even when no buffer existed, so a released
            // instance always reads as zero leaders with a null pointer.
            CCEPMI_Leader = (ESCCELeader*)0;
            CCEPMI_NoLeader = 0;
            if (CCEPMI_Tail != (ESCCETail*)0)
            {
                // Tails are released element by element and then as a block, in the same order as
                // the leaders.
                for (i = 0; i < this.CCEPMI_NoTail; i++)
                {
                    CCEPMI_Tail[i].Release();
                }
                Marshal.FreeHGlobal((IntPtr)CCEPMI_Tail);
            }
            CCEPMI_Tail = (ESCCETail*)0;
            CCEPMI_NoTail = 0;
        }

        /// <summary>
        /// Builds a new instance whose view plane is moved by MatrixValue and whose lengths are
        /// divided by UnitConversion. Every buffer is freshly allocated, so the result is released
        /// separately from this one. A UnitConversion of 0 does not throw; the divided doubles
        /// become infinity or NaN.
        /// </summary>
        unsafe public ESCCEGenericPMIRoughness GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            Int32 i = 0;
            // Starts from the default struct, so every pointer is null and every count is zero
            // until set below.
            ESCCEGenericPMIRoughness PMIRoughness = new ESCCEGenericPMIRoughness();
            PMIRoughness.CCEPMI_PMIType = this.CCEPMI_PMIType;
            PMIRoughness.CCEPMI_Associated_EntityType = this.CCEPMI_Associated_EntityType;
            PMIRoughness.CCEPMI_Associated_EntityID = this.CCEPMI_Associated_EntityID;
            PMIRoughness.CCEPMI_IsRoughnessInverted = this.CCEPMI_IsRoughnessInverted;
            PMIRoughness.CCEPMI_IsViewNormal = this.CCEPMI_IsViewNormal;
            if (CCEPMI_ViewPlane != null)
            {
                PMIRoughness.CCEPMI_ViewPlane = new double[CCEPMI_ViewPlane.Length];
                for (i = 0; i < CCEPMI_ViewPlane.Length; i++)
                {
                    PMIRoughness.CCEPMI_ViewPlane[i] = CCEPMI_ViewPlane[i];
                }
                // Only entries 3, 7 and 11, the last column of the first three rows in row-major
                // order, are scaled as lengths. For example, with UnitConversion 10 an entry of
                // 50.0 becomes 5.0, while the diagonal and rotation entries stay as they are.
                PMIRoughness.CCEPMI_ViewPlane[3] = PMIRoughness.CCEPMI_ViewPlane[3] / UnitConversion;
                PMIRoughness.CCEPMI_ViewPlane[7] = PMIRoughness.CCEPMI_ViewPlane[7] / UnitConversion;
                PMIRoughness.CCEPMI_ViewPlane[11] = PMIRoughness.CCEPMI_ViewPlane[11] / UnitConversion;
            }
            else
            {
                // With no stored view plane the identity is used, and nothing is scaled because
                // its last column is zero.
                PMIRoughness.CCEPMI_ViewPlane = new double[16];
                for (i = 0; i < PMIRoughness.CCEPMI_ViewPlane.Length; i++)
                {
                    PMIRoughness.CCEPMI_ViewPlane[i] = 0.0;
                }
                PMIRoughness.CCEPMI_ViewPlane[0] = 1.0;
                PMIRoughness.CCEPMI_ViewPlane[5] = 1.0;
                PMIRoughness.CCEPMI_ViewPlane[10] = 1.0;
                PMIRoughness.CCEPMI_ViewPlane[15] = 1.0;
            }
            // The 16 entries are turned into a 4x4 matrix, multiplied with MatrixValue on the
            // left, and the product is written back into the new instance's view-plane array.
            double[,] matrix = new double[4, 4];
            DRARINIX.MathUtil.Matrix4X4.CreateTransformationMatrix(PMIRoughness.CCEPMI_ViewPlane, ref matrix);
            double[,] TransformationMatrix = new double[4, 4];
            DRARINIX.MathUtil.Matrix4X4.Product(MatrixValue, matrix, ref TransformationMatrix);
            DRARINIX.MathUtil.Matrix4X4.GetTransformationMatrixValue(TransformationMatrix, ref PMIRoughness.CCEPMI_ViewPlane);

            // Sets 1 where Row equals Coluumn and 0 elsewhere, so shereMatrix is the 4x4 identity.
            // It is the matrix passed to every point, vector, text, leader and tail transform
            // below, which is why MatrixValue reaches the view plane only.
            double[,] shereMatrix = new double[4, 4];
            for (int Row = 0; Row < 4; Row++)
            {
                for (int Coluumn = 0; Coluumn < 4; Coluumn++)
                {
                    shereMatrix[Row, Coluumn] = Row == Coluumn ? 1 : 0;
                }
            }
            PMIRoughness.CCEPMI_Roughness_AnchorPosition = this.CCEPMI_Roughness_AnchorPosition;
            if (CCEPMI_Roughness_AnchorPoint != (double*)0)
            {
                // 24 bytes, as in the constructor; the three coordinates are then divided by
                // UnitConversion while being copied.
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Roughness_AnchorPoint) * 3;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                PMIRoughness.CCEPMI_Roughness_AnchorPoint = (double*)ptr.ToPointer();
                *PMIRoughness.CCEPMI_Roughness_AnchorPoint = *CCEPMI_Roughness_AnchorPoint / UnitConversion;
                *(PMIRoughness.CCEPMI_Roughness_AnchorPoint + 1) = *(CCEPMI_Roughness_AnchorPoint + 1) / UnitConversion;
                *(PMIRoughness.CCEPMI_Roughness_AnchorPoint + 2) = *(CCEPMI_Roughness_AnchorPoint + 2) / UnitConversion;
                if (PMIRoughness.CCEPMI_Roughness_AnchorPoint != (double*)0)
                {
                    // The divided coordinates are copied into a managed array, transformed by the
                    // identity and written back, so the result is just the unit-scaled point. For
                    // example, an anchor of (50, 20, 0) with UnitConversion 10 becomes (5, 2, 0).
                    // If TransformPoint returns null, the divided values already in the buffer are
                    // kept.
                    double[] values = new double[3];
                    values[0] = *(PMIRoughness.CCEPMI_Roughness_AnchorPoint);
                    values[1] = *(PMIRoughness.CCEPMI_Roughness_AnchorPoint + 1);
                    values[2] = *(PMIRoughness.CCEPMI_Roughness_AnchorPoint + 2);
                    values = DRARINIX.MathUtil.Matrix4X4.TransformPoint(shereMatrix, values);
                    if (values != null)
                    {
                        *(PMIRoughness.CCEPMI_Roughness_AnchorPoint) = values[0];
                        *(PMIRoughness.CCEPMI_Roughness_AnchorPoint + 1) = values[1];
                        *(PMIRoughness.CCEPMI_Roughness_AnchorPoint + 2) = values[2];
                    }
                    values = null;
                }
            }
            else
            {
                PMIRoughness.CCEPMI_Roughness_AnchorPoint = (double*)0;
            }

            if (CCEPMI_Roughness_Direction != (double*)0)
            {
                // The direction is copied without division by UnitConversion, since normalizing
                // afterwards would undo any uniform scale.
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Roughness_Direction) * 3;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                PMIRoughness.CCEPMI_Roughness_Direction = (double*)ptr.ToPointer();
                *PMIRoughness.CCEPMI_Roughness_Direction = *CCEPMI_Roughness_Direction;
                *(PMIRoughness.CCEPMI_Roughness_Direction + 1) = *(CCEPMI_Roughness_Direction + 1);
                *(PMIRoughness.CCEPMI_Roughness_Direction + 2) = *(CCEPMI_Roughness_Direction + 2);
                if (PMIRoughness.CCEPMI_Roughness_Direction != (double*)0)
                {
                    double[] values = new double[3];
                    values[0] = *(PMIRoughness.CCEPMI_Roughness_Direction);
                    values[1] = *(PMIRoughness.CCEPMI_Roughness_Direction + 1);
                    values[2] = *(PMIRoughness.CCEPMI_Roughness_Direction + 2);
                    values = DRARINIX.MathUtil.VectorMath.Vector3DTran(shereMatrix, values);
                    // The vector is scaled to unit length after the identity transform; for
                    // example, (3, 0, 4) becomes (0.6, 0, 0.8). The write-back assumes Normalize
                    // leaves three entries in values.
                    DRARINIX.MathUtil.Vector.Normalize(ref values);
                    *(PMIRoughness.CCEPMI_Roughness_Direction) = values[0];
                    *(PMIRoughness.CCEPMI_Roughness_Direction + 1) = values[1];
                    *(PMIRoughness.CCEPMI_Roughness_Direction + 2) = values[2];
                    values = null;
                }
            }
            else
            {
                PMIRoughness.CCEPMI_Roughness_Direction = (double*)0;
            }
            PMIRoughness.CCEPMI_Roughness_Symbol = this.CCEPMI_Roughness_Symbol;
            // Each text line transforms itself with the identity matrix and the same
            // UnitConversion, and returns a new value rather than changing the source.
            PMIRoughness.CCEPMI_Roughness_Text_MaxLimit = CCEPMI_Roughness_Text_MaxLimit.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_Text_MinLimit = CCEPMI_Roughness_Text_MinLimit.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_Text_MachiningAllowance = CCEPMI_Roughness_Text_MachiningAllowance.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_Text_Treatment = CCEPMI_Roughness_Text_Treatment.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_SurfaceLaySymbol = this.CCEPMI_Roughness_SurfaceLaySymbol;
            PMIRoughness.CCEPMI_Roughness_SurfaceLay_TextUserDefined = CCEPMI_Roughness_SurfaceLay_TextUserDefined.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_Text_Other = CCEPMI_Roughness_Text_Other.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_Text_FirstCutoff = CCEPMI_Roughness_Text_FirstCutoff.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_Text_SecondCutoff = CCEPMI_Roughness_Text_SecondCutoff.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_Roughness_Text_Roughness = CCEPMI_Roughness_Text_Roughness.GetTransformed(shereMatrix, UnitConversion);
            PMIRoughness.CCEPMI_LeaderPosition = this.CCEPMI_LeaderPosition;
            PMIRoughness.CCEPMI_NoLeader = this.CCEPMI_NoLeader;
            // The leader buffer is copied only when the count is non-zero and the source pointer
            // is non-null; each element produces its own transformed copy.
            if (PMIRoughness.CCEPMI_NoLeader != 0 && this.CCEPMI_Leader != (ESCCELeader*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Leader) * PMIRoughness.CCEPMI_NoLeader;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                PMIRoughness.CCEPMI_Leader = (ESCCELeader*)ptr.ToPointer();
                for (i = 0; i < PMIRoughness.CCEPMI_NoLeader; i++)
                {
                    PMIRoughness.CCEPMI_Leader[i] = this.CCEPMI_Leader[i].GetTransformed(shereMatrix, UnitConversion);
                }
            }
            else
            {
                PMIRoughness.CCEPMI_Leader = (ESCCELeader*)0;
            }
            PMIRoughness.CCEPMI_NoTail = this.CCEPMI_NoTail;
            // Tails follow the same rule as the leaders.
            if (PMIRoughness.CCEPMI_NoTail != 0 && this.CCEPMI_Tail != (ESCCETail*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Tail) * PMIRoughness.CCEPMI_NoTail;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                PMIRoughness.CCEPMI_Tail = (ESCCETail*)ptr.ToPointer();
                for (i = 0; i < PMIRoughness.CCEPMI_NoTail; i++)
                {
                    PMIRoughness.CCEPMI_Tail[i] = this.CCEPMI_Tail[i].GetTransformed(shereMatrix, UnitConversion);
                }
            }
            else
            {
                PMIRoughness.CCEPMI_Tail = (ESCCETail*)0;
            }
            // The caller now owns every buffer in the returned value and frees them through its
            // Release.
            return PMIRoughness;
        }

        /// <summary>
        /// Deep copy with no scaling or transformation. Every pointer field gets a new HGlobal
        /// block and every nested member is cloned, so releasing the clone leaves this instance
        /// intact.
        /// </summary>
        unsafe public ESCCEGenericPMIRoughness Clone()
        {
            Int32 i = 0;
            ESCCEGenericPMIRoughness CloneVal = new ESCCEGenericPMIRoughness();
            CloneVal.CCEPMI_PMIType = this.CCEPMI_PMIType;
            CloneVal.CCEPMI_Associated_EntityType = this.CCEPMI_Associated_EntityType;
            CloneVal.CCEPMI_Associated_EntityID = this.CCEPMI_Associated_EntityID;
            CloneVal.CCEPMI_IsRoughnessInverted = this.CCEPMI_IsRoughnessInverted;
            CloneVal.CCEPMI_IsViewNormal = this.CCEPMI_IsViewNormal;
            // A null view plane is not kept as null in the clone; it becomes the identity, as in
            // the constructor.
            if (CCEPMI_ViewPlane != null)
            {
                CloneVal.CCEPMI_ViewPlane = new double[CCEPMI_ViewPlane.Length];
                for (i = 0; i < CCEPMI_ViewPlane.Length; i++)
                {
                    CloneVal.CCEPMI_ViewPlane[i] = CCEPMI_ViewPlane[i];
                }
            }
            else
            {
                CloneVal.CCEPMI_ViewPlane = new double[16];
                for (i = 0; i < CloneVal.CCEPMI_ViewPlane.Length; i++)
                {
                    CloneVal.CCEPMI_ViewPlane[i] = 0.0;
                }
                CloneVal.CCEPMI_ViewPlane[0] = 1.0;
                CloneVal.CCEPMI_ViewPlane[5] = 1.0;
                CloneVal.CCEPMI_ViewPlane[10] = 1.0;
                CloneVal.CCEPMI_ViewPlane[15] = 1.0;
            }
            CloneVal.CCEPMI_Roughness_AnchorPosition = this.CCEPMI_Roughness_AnchorPosition;
            // The anchor point and direction are copied value for value into new 24-byte blocks.
            if (CCEPMI_Roughness_AnchorPoint != (double*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Roughness_AnchorPoint) * 3;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                CloneVal.CCEPMI_Roughness_AnchorPoint = (double*)ptr.ToPointer();
                for (i = 0; i < 3; i++)
                {
                    CloneVal.CCEPMI_Roughness_AnchorPoint[i] = CCEPMI_Roughness_AnchorPoint[i];
                }
            }
            else
            {
                CloneVal.CCEPMI_Roughness_AnchorPoint = (double*)0;
            }
            if (CCEPMI_Roughness_Direction != (double*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Roughness_Direction) * 3;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                CloneVal.CCEPMI_Roughness_Direction = (double*)ptr.ToPointer();
                *CloneVal.CCEPMI_Roughness_Direction = *CCEPMI_Roughness_Direction;
                *(CloneVal.CCEPMI_Roughness_Direction + 1) = *(CCEPMI_Roughness_Direction + 1);
                *(CloneVal.CCEPMI_Roughness_Direction + 2) = *(CCEPMI_Roughness_Direction + 2);
            }
            else
            {
                CloneVal.CCEPMI_Roughness_Direction = (double*)0;
            }
            CloneVal.CCEPMI_Roughness_Symbol = this.CCEPMI_Roughness_Symbol;
            // Each text line produces its own copy through its Clone method.
            CloneVal.CCEPMI_Roughness_Text_MaxLimit = CCEPMI_Roughness_Text_MaxLimit.Clone();
            CloneVal.CCEPMI_Roughness_Text_MinLimit = CCEPMI_Roughness_Text_MinLimit.Clone();
            CloneVal.CCEPMI_Roughness_Text_MachiningAllowance = CCEPMI_Roughness_Text_MachiningAllowance.Clone();
            CloneVal.CCEPMI_Roughness_Text_Treatment = CCEPMI_Roughness_Text_Treatment.Clone();
            CloneVal.CCEPMI_Roughness_SurfaceLaySymbol = this.CCEPMI_Roughness_SurfaceLaySymbol;
            CloneVal.CCEPMI_Roughness_SurfaceLay_TextUserDefined = CCEPMI_Roughness_SurfaceLay_TextUserDefined.Clone();
            CloneVal.CCEPMI_Roughness_Text_Other = CCEPMI_Roughness_Text_Other.Clone();
            CloneVal.CCEPMI_Roughness_Text_FirstCutoff = CCEPMI_Roughness_Text_FirstCutoff.Clone();
            CloneVal.CCEPMI_Roughness_Text_SecondCutoff = CCEPMI_Roughness_Text_SecondCutoff.Clone();
            CloneVal.CCEPMI_Roughness_Text_Roughness = CCEPMI_Roughness_Text_Roughness.Clone();
            CloneVal.CCEPMI_LeaderPosition = this.CCEPMI_LeaderPosition;
            CloneVal.CCEPMI_NoLeader = this.CCEPMI_NoLeader;
            // The leader buffer is copied only when the count is non-zero and the pointer is
            // non-null. Otherwise the clone keeps the count but gets a null pointer.
            if (CloneVal.CCEPMI_NoLeader != 0 && this.CCEPMI_Leader != (ESCCELeader*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Leader) * CloneVal.CCEPMI_NoLeader;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                CloneVal.CCEPMI_Leader = (ESCCELeader*)ptr.ToPointer();
                for (i = 0; i < CloneVal.CCEPMI_NoLeader; i++)
                {
                    CloneVal.CCEPMI_Leader[i] = this.CCEPMI_Leader[i].Clone();
                }
            }
            else
            {
                CloneVal.CCEPMI_Leader = (ESCCELeader*)0;
            }
            CloneVal.CCEPMI_NoTail = this.CCEPMI_NoTail;
            // Tails are cloned under the same rule as the leaders.
            if (CloneVal.CCEPMI_NoTail != 0 && this.CCEPMI_Tail != (ESCCETail*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Tail) * CloneVal.CCEPMI_NoTail;
                CloneVal.CCEPMI_Tail = (ESCCETail*)Marshal.AllocHGlobal(nLength).ToPointer();
                for (i = 0; i < CloneVal.CCEPMI_NoTail; i++)
                {
                    CloneVal.CCEPMI_Tail[i] = this.CCEPMI_Tail[i].Clone();
                }
            }
            else
            {
                CloneVal.CCEPMI_Tail = (ESCCETail*)0;
            }
            // The caller owns every buffer in the returned clone.
            return CloneVal;
        }

        /// <summary>
        /// Makes the UnifiedInterop counterpart of this struct with the same field values. Scalar
        /// fields and the view plane are copied directly, the pointer fields get new HGlobal
        /// blocks, and each nested member is converted through its own Clone2.
        /// </summary>
        unsafe public UnifiedInterop.DRARINIXGenericPMIRoughness Clone2()
        {
            Int32 i = 0;
            UnifiedInterop.DRARINIXGenericPMIRoughness CloneVal = new UnifiedInterop.DRARINIXGenericPMIRoughness();
            CloneVal.CCEPMI_PMIType = this.CCEPMI_PMIType;
            CloneVal.CCEPMI_Associated_EntityType = this.CCEPMI_Associated_EntityType;
            CloneVal.CCEPMI_Associated_EntityID = this.CCEPMI_Associated_EntityID;
            CloneVal.CCEPMI_IsRoughnessInverted = this.CCEPMI_IsRoughnessInverted;
            CloneVal.CCEPMI_IsViewNormal = this.CCEPMI_IsViewNormal;
            // As in Clone, a null view plane is turned into the 16-entry identity rather than
            // passed on as null.
            if (CCEPMI_ViewPlane != null)
            {
                CloneVal.CCEPMI_ViewPlane = new double[CCEPMI_ViewPlane.Length];
                for (i = 0; i < CCEPMI_ViewPlane.Length; i++)
                {
                    CloneVal.CCEPMI_ViewPlane[i] = CCEPMI_ViewPlane[i];
                }
            }
            else
            {
                CloneVal.CCEPMI_ViewPlane = new double[16];
                for (i = 0; i < CloneVal.CCEPMI_ViewPlane.Length; i++)
                {
                    CloneVal.CCEPMI_ViewPlane[i] = 0.0;
                }
                CloneVal.CCEPMI_ViewPlane[0] = 1.0;
                CloneVal.CCEPMI_ViewPlane[5] = 1.0;
                CloneVal.CCEPMI_ViewPlane[10] = 1.0;
                CloneVal.CCEPMI_ViewPlane[15] = 1.0;
            }
            CloneVal.CCEPMI_Roughness_AnchorPosition = this.CCEPMI_Roughness_AnchorPosition;
            // The anchor point and direction buffers are new 24-byte blocks, so the returned value
            // shares no unmanaged memory with this instance.
            if (CCEPMI_Roughness_AnchorPoint != (double*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Roughness_AnchorPoint) * 3;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                CloneVal.CCEPMI_Roughness_AnchorPoint = (double*)ptr.ToPointer();
                for (i = 0; i < 3; i++)
                {
                    CloneVal.CCEPMI_Roughness_AnchorPoint[i] = CCEPMI_Roughness_AnchorPoint[i];
                }
            }
            else
            {
                CloneVal.CCEPMI_Roughness_AnchorPoint = (double*)0;
            }
            if (CCEPMI_Roughness_Direction != (double*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Roughness_Direction) * 3;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                CloneVal.CCEPMI_Roughness_Direction = (double*)ptr.ToPointer();
                *CloneVal.CCEPMI_Roughness_Direction = *CCEPMI_Roughness_Direction;
                *(CloneVal.CCEPMI_Roughness_Direction + 1) = *(CCEPMI_Roughness_Direction + 1);
                *(CloneVal.CCEPMI_Roughness_Direction + 2) = *(CCEPMI_Roughness_Direction + 2);
            }
            else
            {
                CloneVal.CCEPMI_Roughness_Direction = (double*)0;
            }
            CloneVal.CCEPMI_Roughness_Symbol = this.CCEPMI_Roughness_Symbol;
            // Each text line converts itself into its UnifiedInterop form through Clone2.
            CloneVal.CCEPMI_Roughness_Text_MaxLimit = CCEPMI_Roughness_Text_MaxLimit.Clone2();
            CloneVal.CCEPMI_Roughness_Text_MinLimit = CCEPMI_Roughness_Text_MinLimit.Clone2();
            CloneVal.CCEPMI_Roughness_Text_MachiningAllowance = CCEPMI_Roughness_Text_MachiningAllowance.Clone2();
            CloneVal.CCEPMI_Roughness_Text_Treatment = CCEPMI_Roughness_Text_Treatment.Clone2();
            CloneVal.CCEPMI_Roughness_SurfaceLaySymbol = this.CCEPMI_Roughness_SurfaceLaySymbol;
            CloneVal.CCEPMI_Roughness_SurfaceLay_TextUserDefined = CCEPMI_Roughness_SurfaceLay_TextUserDefined.Clone2();
            CloneVal.CCEPMI_Roughness_Text_Other = CCEPMI_Roughness_Text_Other.Clone2();
            CloneVal.CCEPMI_Roughness_Text_FirstCutoff = CCEPMI_Roughness_Text_FirstCutoff.Clone2();
            CloneVal.CCEPMI_Roughness_Text_SecondCutoff = CCEPMI_Roughness_Text_SecondCutoff.Clone2();
            CloneVal.CCEPMI_Roughness_Text_Roughness = CCEPMI_Roughness_Text_Roughness.Clone2();
            CloneVal.CCEPMI_LeaderPosition = this.CCEPMI_LeaderPosition;
            CloneVal.CCEPMI_NoLeader = this.CCEPMI_NoLeader;
            if (CloneVal.CCEPMI_NoLeader != 0 && this.CCEPMI_Leader != (ESCCELeader*)0)
            {
                // The byte count is Marshal.SizeOf of this struct's ESCCELeader element times the
                // count. The block is then typed as UnifiedInterop.DRARINIXLeader and filled with
                // each leader's Clone2 result.
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Leader) * CloneVal.CCEPMI_NoLeader;
                IntPtr ptr = Marshal.AllocHGlobal(nLength);
                CloneVal.CCEPMI_Leader = (UnifiedInterop.DRARINIXLeader*)ptr.ToPointer();
                for (i = 0; i < CloneVal.CCEPMI_NoLeader; i++)
                {
                    CloneVal.CCEPMI_Leader[i] = this.CCEPMI_Leader[i].Clone2();
                }
            }
            else
            {
                CloneVal.CCEPMI_Leader = (UnifiedInterop.DRARINIXLeader*)0;
            }
            CloneVal.CCEPMI_NoTail = this.CCEPMI_NoTail;
            if (CloneVal.CCEPMI_NoTail != 0 && this.CCEPMI_Tail != (ESCCETail*)0)
            {
                Int32 nLength = Marshal.SizeOf(*CCEPMI_Tail) * CloneVal.CCEPMI_NoTail;
                // The tail block is sized the same way from ESCCETail and filled with each tail's
                // Clone2 result.
                CloneVal.CCEPMI_Tail = (UnifiedInterop.DRARINIXTail*)Marshal.AllocHGlobal(nLength).ToPointer();
                for (i = 0; i < CloneVal.CCEPMI_NoTail; i++)
                {
                    CloneVal.CCEPMI_Tail[i] = this.CCEPMI_Tail[i].Clone2();
                }
            }
            else
            {
                CloneVal.CCEPMI_Tail = (UnifiedInterop.DRARINIXTail*)0;
            }
            // The returned value holds new HGlobal blocks that this instance's Release does not
            // free.
            return CloneVal;
        }
    }
}
