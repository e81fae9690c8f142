/*
 * Holds a generic PMI annotation with its text lines, leaders and tails, keeping every array in
 * unmanaged memory from Marshal.AllocHGlobal and building it by copying from the matching
 * UnifiedInterop structures. Each constructor takes a count and a source pointer, allocates a
 * fresh buffer and fills every slot through the element type's own constructor. The annotation
 * therefore owns a tree of buffers: text lines, leaders and tails hang off the annotation, and
 * each leader and tail owns its points. GetTransformed, Clone and Clone2 walk the same tree and
 * return a new struct with newly allocated buffers at every level; Clone2 returns the
 * UnifiedInterop types instead of the ESCCE ones. Release walks the tree bottom-up, releasing each
 * element before freeing the array that holds it, then zeroes counts and pointers. Struct copies
 * share the same pointers, so each allocated tree must be released once, through one copy only.
 */
using System;
using System.Runtime.InteropServices;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Leader information for generic PMI
    /// </summary>
    public struct ESCCELeader
    {
        /// <summary>
        /// Number of Leader points
        /// </summary>
        public int DRARINIXLeader_NoPoints;

        /// <summary>
        /// Unmanaged array of DRARINIXLeader_NoPoints points, allocated by the constructor,
        /// GetTransformed or Clone and freed by Release. It is null when there were no points or no
        /// source pointer.
        /// </summary>
        public unsafe ESCCE_Point* DRARINIXLeader_PointCollection;

        /// <summary>
        /// Copied unchanged by every constructor and copy method; Release sets it back to 0.
        /// </summary>
        public UnifiedInterop.DRARINIX_ARROW_TYPE DRARINIXLeader_ArrowType;

        /// <summary>
        /// Copies the leader out of interop data: ceePoint is only read, and this struct owns the
        /// new buffer. The count is stored even when no buffer is made, so a count of 3 with a null
        /// source gives NoPoints 3 and a null collection. Release, GetTransformed and Clone all
        /// check the pointer as well as the count before touching it, so that state is handled.
        /// </summary>
        public unsafe ESCCELeader(int noLeaderPoints, UnifiedInterop.DRARINIX_Point* ceePoint, UnifiedInterop.DRARINIX_ARROW_TYPE drarinixArrowType)
        {
            DRARINIXLeader_NoPoints = noLeaderPoints;
            if (DRARINIXLeader_NoPoints > 0 && ceePoint != null)
            {
                // The buffer size is the source element's marshaled size times the count; for
                // example, 4 points take four slots of the source point's size, which are then
                // filled as ESCCE_Point values.
                int l_DRARINIX_Point_Size = Marshal.SizeOf(*ceePoint) * DRARINIXLeader_NoPoints;
                IntPtr ptr = Marshal.AllocHGlobal(l_DRARINIX_Point_Size);
                DRARINIXLeader_PointCollection = (ESCCE_Point*)ptr.ToPointer();
                for (int i = 0; i < DRARINIXLeader_NoPoints; i++)
                {
                    // Each point is built through the ESCCE_Point constructor from the source's
                    // own count and data pointer, so nested point data is handled by that type
                    // rather than copied here.
                    DRARINIXLeader_PointCollection[i] = new ESCCE_Point(ceePoint[i].DRARINIXNoPoints, ceePoint[i].DRARINIXPointData);
                }
            }
            else
            {
                DRARINIXLeader_PointCollection = null;
            }
            DRARINIXLeader_ArrowType = drarinixArrowType;
        }

        /// <summary>
        /// Frees what the constructor, GetTransformed or Clone allocated and leaves the leader
        /// empty. A second call finds a null pointer and a zero count, so it only resets fields
        /// again. Call it on one copy of the struct only, since copies hold the same pointer.
        /// </summary>
        internal unsafe void Release()
        {
            if (DRARINIXLeader_NoPoints != 0 && DRARINIXLeader_PointCollection != null)
            {
                for (int i = 0; i < DRARINIXLeader_NoPoints; i++)
                {
                    // Each point releases its own nested data first, because once FreeHGlobal runs
                    // the point array, and the pointers stored inside it, can no longer be read.
                    DRARINIXLeader_PointCollection[i].Release();
                }
                Marshal.FreeHGlobal((IntPtr)DRARINIXLeader_PointCollection);
            }
            DRARINIXLeader_PointCollection = null;
            DRARINIXLeader_NoPoints = 0;
            DRARINIXLeader_ArrowType = 0;
        }

        /// <summary>
        /// Transforms estructure by tranformation matrix
        /// </summary>
        internal unsafe ESCCELeader GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            // Starts from a default struct and copies the count and arrow type. It then fills a
            // fresh buffer with each point's GetTransformed result. The source leader is not
            // changed, and the result owns its own buffer, which needs its own Release.
            ESCCELeader l_TransLeader = new ESCCELeader();
            l_TransLeader.DRARINIXLeader_NoPoints = DRARINIXLeader_NoPoints;
            l_TransLeader.DRARINIXLeader_ArrowType = DRARINIXLeader_ArrowType;
            if (l_TransLeader.DRARINIXLeader_NoPoints != 0 && DRARINIXLeader_PointCollection != null)
            {
                // The size comes from the ESCCE_Point element times the count, the same layout the
                // result's collection is read with.
                int l_DRARINIX_TransLeaderPtr_Size = Marshal.SizeOf(*DRARINIXLeader_PointCollection) * DRARINIXLeader_NoPoints;
                IntPtr l_ptr = Marshal.AllocHGlobal(l_DRARINIX_TransLeaderPtr_Size);
                l_TransLeader.DRARINIXLeader_PointCollection = (ESCCE_Point*)l_ptr.ToPointer();
                for (int i = 0; i < DRARINIXLeader_NoPoints; i++)
                {
                    // Each point is transformed by ESCCE_Point.GetTransformed with the same matrix
                    // and unit factor. This method adds no arithmetic of its own.
                    l_TransLeader.DRARINIXLeader_PointCollection[i] = DRARINIXLeader_PointCollection[i].GetTransformed(MatrixValue, UnitConversion);
                }
            }
            else
            {
                l_TransLeader.DRARINIXLeader_PointCollection = null;
            }
            return l_TransLeader;
        }
        
        
        #region Modified for DRARINIX Ver 4.2
        /// <summary>
        /// Clones the structure to the new one
        /// </summary>
        internal unsafe ESCCELeader Clone()
        {
            // Deep copy: the new leader gets its own point array and each point is cloned, so
            // releasing either copy leaves the other one usable.
            ESCCELeader l_Leader = new ESCCELeader();
            l_Leader.DRARINIXLeader_NoPoints = DRARINIXLeader_NoPoints;
            l_Leader.DRARINIXLeader_ArrowType = DRARINIXLeader_ArrowType;
            if (l_Leader.DRARINIXLeader_NoPoints != 0 && DRARINIXLeader_PointCollection != null)
            {
                int l_DRARINIX_LeaderPtr_Size = Marshal.SizeOf(*DRARINIXLeader_PointCollection) * DRARINIXLeader_NoPoints;
                IntPtr l_ptr = Marshal.AllocHGlobal(l_DRARINIX_LeaderPtr_Size);
                l_Leader.DRARINIXLeader_PointCollection = (ESCCE_Point*)l_ptr.ToPointer();
                for (int i = 0; i < DRARINIXLeader_NoPoints; i++)
                {
                    l_Leader.DRARINIXLeader_PointCollection[i] = DRARINIXLeader_PointCollection[i].Clone();
                }
            }
            else
            {
                l_Leader.DRARINIXLeader_PointCollection = null;
            }
            return l_Leader;
        }
        /// <summary>
        /// Clones the structure to the new one
        /// </summary>
        internal unsafe UnifiedInterop.DRARINIXLeader Clone2()
        {
            // Builds the UnifiedInterop form of the leader, with the same count and arrow type and
            // a new point buffer filled from each ESCCE_Point.Clone2. Nothing in this struct frees
            // that buffer; it belongs to whoever receives the returned interop leader.
            UnifiedInterop.DRARINIXLeader l_Leader = new UnifiedInterop.DRARINIXLeader();
            l_Leader.DRARINIXLeader_NoPoints = DRARINIXLeader_NoPoints;
            l_Leader.DRARINIXLeader_ArrowType = DRARINIXLeader_ArrowType;
            if (l_Leader.DRARINIXLeader_NoPoints != 0 && DRARINIXLeader_PointCollection != null)
            {
                int l_DRARINIX_LeaderPtr_Size = Marshal.SizeOf(*DRARINIXLeader_PointCollection) * DRARINIXLeader_NoPoints;
                IntPtr l_ptr = Marshal.AllocHGlobal(l_DRARINIX_LeaderPtr_Size);
                l_Leader.DRARINIXLeader_PointCollection = (UnifiedInterop.DRARINIX_Point*)l_ptr.ToPointer();
                for (int i = 0; i < DRARINIXLeader_NoPoints; i++)
                {
                    l_Leader.DRARINIXLeader_PointCollection[i] = DRARINIXLeader_PointCollection[i].Clone2();
                }
            }
            else
            {
                l_Leader.DRARINIXLeader_PointCollection = null;
            }
            return l_Leader;
        }
        #endregion
    }
    /// <summary>
    /// Tail information for generic PMI
    /// </summary>
    public struct ESCCETail
    {
        /// <summary>
        /// Type of the tail
        /// </summary>
        public UnifiedInterop.DRARINIX_TAIL_TYPE DRARINIXTail_Type;

        /// <summary>
        /// Direction of the tail
        /// </summary>
        public UnifiedInterop.DRARINIX_TAIL_DIRECTION DRARINIXTail_Direction;

        /// <summary>
        /// Number of points in DRARINIXTail_PointCollection; it is kept even when the collection is
        /// null.
        /// </summary>
        public int DRARINIXTail_NoPoints;

        /// <summary>
        /// Unmanaged point array owned by this tail, null when the constructor got a zero count or
        /// a null source.
        /// </summary>
        public unsafe ESCCE_Point* DRARINIXTail_PointCollection;

        /// <summary>
        /// Copies type, direction and count, then deep-copies the points into a new buffer when the
        /// count is nonzero and the source is non-null. The leader constructor instead requires a
        /// count above zero. The source pointer is only read.
        /// </summary>
        public unsafe ESCCETail(UnifiedInterop.DRARINIX_TAIL_TYPE TailType, UnifiedInterop.DRARINIX_TAIL_DIRECTION TailDirection, int NoPoints, UnifiedInterop.DRARINIX_Point* PointCollection)
        {
            DRARINIXTail_Type = TailType;
            DRARINIXTail_Direction = TailDirection;
            DRARINIXTail_NoPoints = NoPoints;
            if (DRARINIXTail_NoPoints != 0 && PointCollection != null)
            {
                // Sized from the source point's marshaled size times the count, then filled as
                // ESCCE_Point values built from each source point's count and data.
                int l_DRARINIX_Point_Size = Marshal.SizeOf(*PointCollection) * DRARINIXTail_NoPoints;
                IntPtr ptr = Marshal.AllocHGlobal(l_DRARINIX_Point_Size);
                DRARINIXTail_PointCollection = (ESCCE_Point*)ptr.ToPointer();
                for (int i = 0; i < DRARINIXTail_NoPoints; i++)
                {
                    DRARINIXTail_PointCollection[i] = new ESCCE_Point(PointCollection[i].DRARINIXNoPoints, PointCollection[i].DRARINIXPointData);
                }
            }
            else
            {
                DRARINIXTail_PointCollection = null;
            }
        }

        /// <summary>
        /// Frees the point array whenever the pointer is non-null, releasing the first
        /// DRARINIXTail_NoPoints points before FreeHGlobal. The count is not checked first, so with
        /// a zero count only the array itself is freed. Afterwards the tail is empty, and a repeat
        /// call does nothing further.
        /// </summary>
        internal unsafe void Release()
        {
            DRARINIXTail_Type = 0;
            DRARINIXTail_Direction = 0;
            if (DRARINIXTail_PointCollection != null)
            {
                for (int i = 0; i < DRARINIXTail_NoPoints; i++)
                {
                    DRARINIXTail_PointCollection[i].Release();
                }
                Marshal.FreeHGlobal((IntPtr)DRARINIXTail_PointCollection);
            }
            DRARINIXTail_PointCollection = null;
            DRARINIXTail_NoPoints = 0;
        }

        /// <summary>
        /// Transformes the structure by given matrix
        /// </summary>
        internal unsafe ESCCETail GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            // Copies type, direction and count, then fills a fresh buffer with each point's
            // GetTransformed result. The original tail is left as it was, and the result needs its
            // own Release.
            ESCCETail l_TransTailDetail = new ESCCETail();
            l_TransTailDetail.DRARINIXTail_Type = DRARINIXTail_Type;
            l_TransTailDetail.DRARINIXTail_Direction = DRARINIXTail_Direction;
            l_TransTailDetail.DRARINIXTail_NoPoints = DRARINIXTail_NoPoints;
            if (l_TransTailDetail.DRARINIXTail_NoPoints != 0 && DRARINIXTail_PointCollection != null)
            {
                int l_DRARINIX_TransTailDetailPtr_Size = Marshal.SizeOf(*DRARINIXTail_PointCollection) * DRARINIXTail_NoPoints;
                IntPtr l_ptr = Marshal.AllocHGlobal(l_DRARINIX_TransTailDetailPtr_Size);
                l_TransTailDetail.DRARINIXTail_PointCollection = (ESCCE_Point*)l_ptr.ToPointer();
                for (int i = 0; i < DRARINIXTail_NoPoints; i++)
                {
                    // Each point is transformed by its own GetTransformed with the caller's matrix
                    // and unit factor.
                    l_TransTailDetail.DRARINIXTail_PointCollection[i] = DRARINIXTail_PointCollection[i].GetTransformed(MatrixValue, UnitConversion);
                }
            }
            else
            {
                l_TransTailDetail.DRARINIXTail_PointCollection = null;
            }
            return l_TransTailDetail;
        }
        
        #region Modified for DRARINIX Ver 4.2
        /// <summary>
        /// Clones the structure to the new one
        /// </summary>
        internal unsafe ESCCETail Clone()
        {
            // Deep copy with a new point array and cloned points, so the two tails can be released
            // independently.
            ESCCETail l_TailDetail = new ESCCETail();
            l_TailDetail.DRARINIXTail_Type = DRARINIXTail_Type;
            l_TailDetail.DRARINIXTail_Direction = DRARINIXTail_Direction;
            l_TailDetail.DRARINIXTail_NoPoints = DRARINIXTail_NoPoints;
            if (l_TailDetail.DRARINIXTail_NoPoints != 0 && DRARINIXTail_PointCollection != null)
            {
                int l_DRARINIX_TailDetailPtr_Size = Marshal.SizeOf(*DRARINIXTail_PointCollection) * DRARINIXTail_NoPoints;
                IntPtr l_ptr = Marshal.AllocHGlobal(l_DRARINIX_TailDetailPtr_Size);
                l_TailDetail.DRARINIXTail_PointCollection = (ESCCE_Point*)l_ptr.ToPointer();
                for (int i = 0; i < DRARINIXTail_NoPoints; i++)
                {
                    l_TailDetail.DRARINIXTail_PointCollection[i] = DRARINIXTail_PointCollection[i].Clone();
                }
            }
            else
            {
                l_TailDetail.DRARINIXTail_PointCollection = null;
            }
            return l_TailDetail;
        }
        /// <summary>
        /// Clones the structure to the new one
        /// </summary>
        internal unsafe UnifiedInterop.DRARINIXTail Clone2()
        {
            // Produces the UnifiedInterop tail with a freshly allocated point buffer filled by
            // each ESCCE_Point.Clone2. That buffer is owned by the receiver of the result, not by
            // this struct.
            UnifiedInterop.DRARINIXTail l_TailDetail = new UnifiedInterop.DRARINIXTail();
            l_TailDetail.DRARINIXTail_Type = DRARINIXTail_Type;
            l_TailDetail.DRARINIXTail_Direction = DRARINIXTail_Direction;
            l_TailDetail.DRARINIXTail_NoPoints = DRARINIXTail_NoPoints;
            if (l_TailDetail.DRARINIXTail_NoPoints != 0 && DRARINIXTail_PointCollection != null)
            {
                int l_DRARINIX_TailDetailPtr_Size = Marshal.SizeOf(*DRARINIXTail_PointCollection) * DRARINIXTail_NoPoints;
                IntPtr l_ptr = Marshal.AllocHGlobal(l_DRARINIX_TailDetailPtr_Size);
                l_TailDetail.DRARINIXTail_PointCollection = (UnifiedInterop.DRARINIX_Point*)l_ptr.ToPointer();
                for (int i = 0; i < DRARINIXTail_NoPoints; i++)
                {
                    l_TailDetail.DRARINIXTail_PointCollection[i] = DRARINIXTail_PointCollection[i].Clone2();
                }
            }
            else
            {
                l_TailDetail.DRARINIXTail_PointCollection = null;
            }
            return l_TailDetail;
        }
        #endregion
    }
    /// <summary>
    /// Stores the DRARINIXGenericPMIAnnotation structure
    /// </summary>
    public struct ESCCEGenericPMIAnnotation
    {
        /// <summary>
        /// type to identify the PMI Annotation. Detail Values for pmitype are EP_Q_SYMBOL, EP_R_SYMBOL, EP_MAT_COND_SYMBOL, EP_DWG_TEXTBLOCK,  EP_GENERIC_COMPOSITE_AREA
        /// </summary>
        public UnifiedInterop.ESDATASUBTYPE CCEPMI_PMIType;
        /// <summary>
        /// type to identify the type of entity which this PMI annotation is associated with. It Could be EP_GD_T or EP_SURFACEFINISH
        /// </summary>
        public UnifiedInterop.ESDATASUBTYPE CCEPMI_Associated_EntityType;
        /// <summary>
        /// If this annotation is associated with a PMI. this variable holds the id of the EsTextList.
        /// </summary>
        public int CCEPMI_Associated_EntityID;
        /// <summary>
        /// Number of Text Lines. Not Null if this annotation is associated with a Generic Area
        /// </summary>
        public int CCEPMI_NoTextLineCollection;
        /// <summary>
        /// Unmanaged array of CCEPMI_NoTextLineCollection text lines, owned by this annotation and
        /// freed by Release after each line's own Release.
        /// </summary>
        public unsafe ESCCEPMITextData* CCEPMI_TextLineCollection;
        /// <summary>
        /// Integer flag copied unchanged by the constructor, GetTransformed, Clone and Clone2;
        /// Release sets it to 0.
        /// </summary>
        public int CCEPMI_IsViewNormal;
        /// <summary>
        /// Sixteen doubles marshaled inline as a 4x4 matrix. When no plane is supplied the code
        /// uses the identity, with ones at indices 0, 5, 10 and 15, which is row r, column c at
        /// index r*4+c.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public double[] CCEPMI_ViewPlane;
        /// <summary>
        /// Copied unchanged by every copy method; Release does not reset it.
        /// </summary>
        public UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION CCEPMI_LeaderPosition;
        /// <summary>
        /// Leader count. It is kept as given even when the leader pointer ends up null.
        /// </summary>
        public int CCEPMI_NoLeader;
        /// <summary>
        /// data for every Leaders for PMIs using this structure
        /// </summary>
        public unsafe ESCCELeader* CCEPMI_Leader;
        /// <summary>
        /// Tail count. Like the leader count, it is stored as given whether or not a tail array is
        /// allocated.
        /// </summary>
        public int CCEPMI_NoTail;
        /// <summary>
        /// data for every Tails for PMIs using this structure
        /// </summary>
        public unsafe ESCCETail* CCEPMI_Tail;

        /// <summary>
        /// Reads every pointer argument and allocates the annotation's own text-line, leader and
        /// tail arrays. Each leader and tail copies its points into its own buffer. A section gets
        /// an array only when its count is above zero and its pointer is non-null; otherwise the
        /// pointer is null but the count is still stored.
        /// </summary>
        public unsafe ESCCEGenericPMIAnnotation(
            UnifiedInterop.ESDATASUBTYPE drarinixGenericPMI_PMIType,
            UnifiedInterop.ESDATASUBTYPE drarinixGenericPMI_Associated_EntityType,
            int drarinixGenericPMI_Associated_EntityID,
            int drarinixGenericPMI_NoTextLineCollection,
            UnifiedInterop.CCEPMITextData* drarinixGenPMI_TextLineCol,
            double[] drarinixGenericPMI_ViewPlane,
            int drarinixGenericPMI_IsViewNormal,
            UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION leaderPosition,
            int noLeader,
            UnifiedInterop.DRARINIXLeader* leaderDetail,
            int noTail,
            UnifiedInterop.DRARINIXTail* tailDetail
            )
        {
            CCEPMI_PMIType = drarinixGenericPMI_PMIType;
            CCEPMI_Associated_EntityType = drarinixGenericPMI_Associated_EntityType;
            CCEPMI_Associated_EntityID = drarinixGenericPMI_Associated_EntityID;

            CCEPMI_NoTextLineCollection = drarinixGenericPMI_NoTextLineCollection;
            if (CCEPMI_NoTextLineCollection > 0 && drarinixGenPMI_TextLineCol != null)
            {
                // The buffer size is the interop text element's marshaled size times the line
                // count.
                int l_ECCTextData = Marshal.SizeOf(*drarinixGenPMI_TextLineCol) * CCEPMI_NoTextLineCollection;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCTextData);


                CCEPMI_TextLineCollection = (ESCCEPMITextData*)ptr.ToPointer();

                for (int i = 0; i < CCEPMI_NoTextLineCollection; i++)
                {
                    // Each text line is rebuilt through the ESCCEPMITextData constructor from the
                    // nine fields of the matching interop line, so any nested data is handled by
                    // that type.
                    CCEPMI_TextLineCollection[i] = new ESCCEPMITextData(
                    drarinixGenPMI_TextLineCol[i].CCEPMIText_CharSize,
                    drarinixGenPMI_TextLineCol[i].CCEPMIText_CharHeight,
                    drarinixGenPMI_TextLineCol[i].CCEPMIText_LineSpacing,
                    drarinixGenPMI_TextLineCol[i].DRARINIX_PMIText_CalloutType,
                    drarinixGenPMI_TextLineCol[i].DRARINIX_PMIText_CalloutPosition,
                    drarinixGenPMI_TextLineCol[i].CCEPMIText_NoLInes,
                    drarinixGenPMI_TextLineCol[i].CCEPMIText_DataInLineCollection,
                    drarinixGenPMI_TextLineCol[i].DRARINIX_PMIText_Location,
                    drarinixGenPMI_TextLineCol[i].DRARINIX_PMIText_Direction
                    );
                }
            }
            else
            {
                CCEPMI_TextLineCollection = null;
            }
            CCEPMI_IsViewNormal = drarinixGenericPMI_IsViewNormal;
            // A supplied plane is copied element by element at whatever length it has. The
            // ByValArray marshaling on the field expects 16.
            if (drarinixGenericPMI_ViewPlane != null)
            {
                CCEPMI_ViewPlane = new double[drarinixGenericPMI_ViewPlane.Length];
                for (int i = 0; i < drarinixGenericPMI_ViewPlane.Length; i++)
                {
                    CCEPMI_ViewPlane[i] = drarinixGenericPMI_ViewPlane[i];
                }
            }
            else
            {
                // No plane given: the identity matrix is used, so the annotation always holds a
                // plane after construction.
                CCEPMI_ViewPlane = new double[16];
                for (int i = 0; i < CCEPMI_ViewPlane.Length; i++)
                {
                    CCEPMI_ViewPlane[i] = 0;
                }
                CCEPMI_ViewPlane[0] = 1; //Row 1 Column 1
                CCEPMI_ViewPlane[5] = 1;
                CCEPMI_ViewPlane[10] = 1;
                CCEPMI_ViewPlane[15] = 1;
            }
            CCEPMI_LeaderPosition = leaderPosition;
            CCEPMI_NoLeader = noLeader;
            if (CCEPMI_NoLeader > 0 && leaderDetail != null)
            {
                int l_ECCEleader = Marshal.SizeOf(*leaderDetail) * CCEPMI_NoLeader;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCEleader);
                CCEPMI_Leader = (ESCCELeader*)ptr.ToPointer();
                for (int i = 0; i < CCEPMI_NoLeader; i++)
                {
                    // Each leader is built through the ESCCELeader constructor, which makes its
                    // own copy of that leader's points.
                    CCEPMI_Leader[i] = new ESCCELeader(leaderDetail[i].DRARINIXLeader_NoPoints, leaderDetail[i].DRARINIXLeader_PointCollection, leaderDetail[i].DRARINIXLeader_ArrowType);
                }
            }
            else
            {
                CCEPMI_Leader = null;
            }
            CCEPMI_NoTail = noTail;
            if (CCEPMI_NoTail > 0 && tailDetail != null)
            {
                int l_ECCtaild = Marshal.SizeOf(*tailDetail) * CCEPMI_NoTail;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCtaild);
                CCEPMI_Tail = (ESCCETail*)ptr.ToPointer();
                for (int i = 0; i < CCEPMI_NoTail; i++)
                {
                    // Each tail is built through the ESCCETail constructor, which copies its
                    // points into a buffer it owns.
                    CCEPMI_Tail[i] = new ESCCETail(tailDetail[i].DRARINIXTail_Type, tailDetail[i].DRARINIXTail_Direction, tailDetail[i].DRARINIXTail_NoPoints, tailDetail[i].DRARINIXTail_PointCollection);
                }
            }
            else
            {
                CCEPMI_Tail = null;
            }
        }

        /// <summary>
        /// Resets the type fields to EP_NON_GRAPHICS and releases each text line before the pointer
        /// and count are cleared. Leaders and tails are released the same way.
        /// </summary>
        internal unsafe void Release()
        {
            // Release sets ViewPlane to null below. A later Clone, Clone2 or GetTransformed on the
            // same struct then falls back to the identity plane instead of failing.
            CCEPMI_PMIType = UnifiedInterop.ESDATASUBTYPE.EP_NON_GRAPHICS;
            CCEPMI_Associated_EntityType = UnifiedInterop.ESDATASUBTYPE.EP_NON_GRAPHICS;
            CCEPMI_Associated_EntityID = 0;
            if (CCEPMI_TextLineCollection != null)
            {
                // Each line is released before the array is freed, because the nested pointers
                // live inside the array's memory. Leaders and tails below follow the same order.
                for (int i = 0; i < CCEPMI_NoTextLineCollection; i++)
                {
                    CCEPMI_TextLineCollection[i].Release();
                }
                Marshal.FreeHGlobal((IntPtr)CCEPMI_TextLineCollection);
            }
            CCEPMI_TextLineCollection = null;
            CCEPMI_NoTextLineCollection = 0;
            CCEPMI_ViewPlane = null;
            CCEPMI_IsViewNormal = 0;
            if (CCEPMI_Leader != null)
            {
                for (int i = 0; i < CCEPMI_NoLeader; i++)
                {
                    CCEPMI_Leader[i].Release();
                }
                Marshal.FreeHGlobal((IntPtr)CCEPMI_Leader);
            }
            CCEPMI_Leader = null;
            CCEPMI_NoLeader = 0;
            if (CCEPMI_Tail != null)
            {
                for (int i = 0; i < CCEPMI_NoTail; i++)
                {
                    CCEPMI_Tail[i].Release();
                }
                Marshal.FreeHGlobal((IntPtr)CCEPMI_Tail);
            }
            CCEPMI_Tail = null;
            CCEPMI_NoTail = 0;
        }

        /// <summary>
        /// Transforms structure to the given transformation matrix
        /// </summary>
        public unsafe ESCCEGenericPMIAnnotation GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            int i = 0;
            // Only the view plane goes through MatrixValue. Text lines, leaders and tails receive
            // the identity matrix built below together with UnitConversion. The result owns fresh
            // buffers at every level and needs its own Release, and the source annotation is not
            // changed.
            ESCCEGenericPMIAnnotation l_TransElemPMI = new ESCCEGenericPMIAnnotation();
            l_TransElemPMI.CCEPMI_PMIType = CCEPMI_PMIType;
            l_TransElemPMI.CCEPMI_Associated_EntityType = CCEPMI_Associated_EntityType;
            l_TransElemPMI.CCEPMI_Associated_EntityID = CCEPMI_Associated_EntityID;
            l_TransElemPMI.CCEPMI_IsViewNormal = CCEPMI_IsViewNormal;
            if (CCEPMI_ViewPlane != null)
            {
                l_TransElemPMI.CCEPMI_ViewPlane = new double[CCEPMI_ViewPlane.Length];
                for (i = 0; i < CCEPMI_ViewPlane.Length; i++)
                {
                    l_TransElemPMI.CCEPMI_ViewPlane[i] = CCEPMI_ViewPlane[i];
                }
                // Indices 3, 7 and 11 are divided by UnitConversion before the matrix product, and
                // the other thirteen values are kept. For example, with UnitConversion 10 a value
                // of 50 at index 3 becomes 5. A UnitConversion of zero gives infinity there, or
                // NaN where the value was zero.
                l_TransElemPMI.CCEPMI_ViewPlane[3] = l_TransElemPMI.CCEPMI_ViewPlane[3] / UnitConversion;
                l_TransElemPMI.CCEPMI_ViewPlane[7] = l_TransElemPMI.CCEPMI_ViewPlane[7] / UnitConversion;
                l_TransElemPMI.CCEPMI_ViewPlane[11] = l_TransElemPMI.CCEPMI_ViewPlane[11] / UnitConversion;
            }
            else
            {
                // No plane: the product below starts from the identity plane.
                l_TransElemPMI.CCEPMI_ViewPlane = new double[16];
                for (int j = 0; j < l_TransElemPMI.CCEPMI_ViewPlane.Length; j++)
                {
                    l_TransElemPMI.CCEPMI_ViewPlane[j] = 0;
                }
                l_TransElemPMI.CCEPMI_ViewPlane[0] = 1; //Row 1 Column 1
                l_TransElemPMI.CCEPMI_ViewPlane[5] = 1;
                l_TransElemPMI.CCEPMI_ViewPlane[10] = 1;
                l_TransElemPMI.CCEPMI_ViewPlane[15] = 1;
            }
            double[,] l_TransMatrix = new double[4, 4];

            // The 16 values become a 4x4 matrix, which is multiplied with MatrixValue as the first
            // operand of Product, and the result is written back into the new plane's array.
            // Product writes into the same matrix it takes as its second operand, so reordering
            // the operands changes which transform is applied first.
            DRARINIX.MathUtil.Matrix4X4.CreateTransformationMatrix(l_TransElemPMI.CCEPMI_ViewPlane, ref l_TransMatrix);
            DRARINIX.MathUtil.Matrix4X4.Product(MatrixValue, l_TransMatrix, ref l_TransMatrix);
            DRARINIX.MathUtil.Matrix4X4.GetTransformationMatrixValue(l_TransMatrix, ref l_TransElemPMI.CCEPMI_ViewPlane);

            // Identity matrix passed to every text line, leader and tail below. The matrix they
            // receive is therefore the identity rather than MatrixValue, while UnitConversion is
            // passed through unchanged.
            double[,] l_transViewNormal = new double[4, 4];
            for (int j = 0; j < 4; j++)
                for (int k = 0; k < 4; k++)
                    l_transViewNormal[j, k] = (j == k) ? 1 : 0;


            l_TransElemPMI.CCEPMI_NoTextLineCollection = CCEPMI_NoTextLineCollection;
            // The test here is count != 0 plus a non-null pointer, so a count stored without a
            // buffer by the constructor produces a null collection in the result.
            if (l_TransElemPMI.CCEPMI_NoTextLineCollection != 0 && CCEPMI_TextLineCollection != null)
            {
                int l_ECCTextData = Marshal.SizeOf(*CCEPMI_TextLineCollection) * CCEPMI_NoTextLineCollection;

                IntPtr ptr = Marshal.AllocHGlobal(l_ECCTextData);

                l_TransElemPMI.CCEPMI_TextLineCollection = (ESCCEPMITextData*)ptr.ToPointer();
                i = 0;
                for (i = 0; i < CCEPMI_NoTextLineCollection; i++)
                {
                    // Each line builds its own transformed copy from the identity matrix and the
                    // unit factor.
                    l_TransElemPMI.CCEPMI_TextLineCollection[i] = CCEPMI_TextLineCollection[i].GetTransformed(
                        l_transViewNormal, UnitConversion);
                }
            }
            else
            {
                l_TransElemPMI.CCEPMI_TextLineCollection = null;
            }
            l_TransElemPMI.CCEPMI_LeaderPosition = CCEPMI_LeaderPosition;
            l_TransElemPMI.CCEPMI_NoLeader = CCEPMI_NoLeader;

            // Leaders are copied the same way, each through ESCCELeader.GetTransformed, which
            // allocates a new point buffer per leader.
            if (l_TransElemPMI.CCEPMI_NoLeader != 0 && CCEPMI_Leader != null)
            {
                int l_ECCEleader = Marshal.SizeOf(*CCEPMI_Leader) * l_TransElemPMI.CCEPMI_NoLeader;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCEleader);
                l_TransElemPMI.CCEPMI_Leader = (ESCCELeader*)ptr.ToPointer();
                for (int j = 0; j < l_TransElemPMI.CCEPMI_NoLeader; j++)
                {
                    l_TransElemPMI.CCEPMI_Leader[j] = CCEPMI_Leader[j].GetTransformed(l_transViewNormal, UnitConversion);
                }
            }
            else
            {
                l_TransElemPMI.CCEPMI_Leader = null;
            }
            l_TransElemPMI.CCEPMI_NoTail = CCEPMI_NoTail;
            // Tails follow the leader pattern, each through ESCCETail.GetTransformed with its own
            // new point buffer.
            if (l_TransElemPMI.CCEPMI_NoTail != 0 && CCEPMI_Tail != null)
            {
                int l_ECCtaild = Marshal.SizeOf(*CCEPMI_Tail) * l_TransElemPMI.CCEPMI_NoTail;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCtaild);
                l_TransElemPMI.CCEPMI_Tail = (ESCCETail*)ptr.ToPointer();
                for (int j = 0; j < l_TransElemPMI.CCEPMI_NoTail; j++)
                {
                    l_TransElemPMI.CCEPMI_Tail[j] = CCEPMI_Tail[j].GetTransformed(l_transViewNormal, UnitConversion);
                }
            }
            else
            {
                l_TransElemPMI.CCEPMI_Tail = null;
            }

            return l_TransElemPMI;
        }

        
        #region Modified for DRARINIX Ver 4.2
        /// <summary>
        /// Clones the structure to the new one
        /// </summary>
        public unsafe ESCCEGenericPMIAnnotation Clone()
        {
            // Deep copy at every level: new text-line, leader and tail arrays, each element
            // cloned, and the view plane copied into a new managed array without any scaling. The
            // copy and the original must each be released separately.
            ESCCEGenericPMIAnnotation l_ElemPMI = new ESCCEGenericPMIAnnotation();
            l_ElemPMI.CCEPMI_PMIType = CCEPMI_PMIType;
            l_ElemPMI.CCEPMI_Associated_EntityType = CCEPMI_Associated_EntityType;
            l_ElemPMI.CCEPMI_Associated_EntityID = CCEPMI_Associated_EntityID;
            l_ElemPMI.CCEPMI_NoTextLineCollection = CCEPMI_NoTextLineCollection;
            if (l_ElemPMI.CCEPMI_NoTextLineCollection != 0 && CCEPMI_TextLineCollection != null)
            {
                int l_ECCTextData = Marshal.SizeOf(*CCEPMI_TextLineCollection) * CCEPMI_NoTextLineCollection;

                IntPtr ptr = Marshal.AllocHGlobal(l_ECCTextData);

                l_ElemPMI.CCEPMI_TextLineCollection = (ESCCEPMITextData*)ptr.ToPointer();
                for (int i = 0; i < CCEPMI_NoTextLineCollection; i++)
                {
                    l_ElemPMI.CCEPMI_TextLineCollection[i] = CCEPMI_TextLineCollection[i].Clone();
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_TextLineCollection = null;
            }
            l_ElemPMI.CCEPMI_IsViewNormal = CCEPMI_IsViewNormal;
            // A null plane, for example after Release, is replaced in the clone by the identity,
            // so the clone always has a plane.
            if (CCEPMI_ViewPlane != null)
            {
                l_ElemPMI.CCEPMI_ViewPlane = new double[CCEPMI_ViewPlane.Length];
                for (int i = 0; i < CCEPMI_ViewPlane.Length; i++)
                {
                    l_ElemPMI.CCEPMI_ViewPlane[i] = CCEPMI_ViewPlane[i];
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_ViewPlane = new double[16];
                for (int i = 0; i < l_ElemPMI.CCEPMI_ViewPlane.Length; i++)
                {
                    l_ElemPMI.CCEPMI_ViewPlane[i] = 0;
                }
                l_ElemPMI.CCEPMI_ViewPlane[0] = 1; //Row 1 Column 1
                l_ElemPMI.CCEPMI_ViewPlane[5] = 1;
                l_ElemPMI.CCEPMI_ViewPlane[10] = 1;
                l_ElemPMI.CCEPMI_ViewPlane[15] = 1;
            }
            l_ElemPMI.CCEPMI_LeaderPosition = CCEPMI_LeaderPosition;
            l_ElemPMI.CCEPMI_NoLeader = CCEPMI_NoLeader;
            if (l_ElemPMI.CCEPMI_NoLeader != 0 && CCEPMI_Leader != null)
            {
                int l_ECCEleader = Marshal.SizeOf(*CCEPMI_Leader) * l_ElemPMI.CCEPMI_NoLeader;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCEleader);

                l_ElemPMI.CCEPMI_Leader = (ESCCELeader*)ptr.ToPointer();
                for (int j = 0; j < l_ElemPMI.CCEPMI_NoLeader; j++)
                {
                    // ESCCELeader.Clone gives each cloned leader its own point array.
                    l_ElemPMI.CCEPMI_Leader[j] = CCEPMI_Leader[j].Clone();
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_Leader = null;
            }
            l_ElemPMI.CCEPMI_NoTail = CCEPMI_NoTail;
            if (l_ElemPMI.CCEPMI_NoTail != 0 && CCEPMI_Tail != null)
            {
                int l_ECCtaild = Marshal.SizeOf(*CCEPMI_Tail) * l_ElemPMI.CCEPMI_NoTail;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCtaild);

                l_ElemPMI.CCEPMI_Tail = (ESCCETail*)ptr.ToPointer();
                for (int j = 0; j < l_ElemPMI.CCEPMI_NoTail; j++)
                {
                    // ESCCETail.Clone gives each cloned tail its own point array.
                    l_ElemPMI.CCEPMI_Tail[j] = CCEPMI_Tail[j].Clone();
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_Tail = null;
            }

            return l_ElemPMI;
        }
        /// <summary>
        /// Clones the structure to the new one
        /// </summary>
        public unsafe UnifiedInterop.DRARINIXGenericPMIAnnotation Clone2()
        {
            // Converts to the UnifiedInterop annotation. It allocates new arrays for text lines,
            // leaders and tails and fills them through each element's Clone2. Each array is sized
            // from the ESCCE element's marshaled size times the count. None of these buffers is
            // freed by this struct; they belong to whoever receives the returned value.
            UnifiedInterop.DRARINIXGenericPMIAnnotation l_ElemPMI = new UnifiedInterop.DRARINIXGenericPMIAnnotation();
            l_ElemPMI.CCEPMI_PMIType = CCEPMI_PMIType;
            l_ElemPMI.CCEPMI_Associated_EntityType = CCEPMI_Associated_EntityType;
            l_ElemPMI.CCEPMI_Associated_EntityID = CCEPMI_Associated_EntityID;
            l_ElemPMI.CCEPMI_NoTextLineCollection = CCEPMI_NoTextLineCollection;
            if (l_ElemPMI.CCEPMI_NoTextLineCollection != 0 && CCEPMI_TextLineCollection != null)
            {
                int l_ECCTextData = Marshal.SizeOf(*CCEPMI_TextLineCollection) * CCEPMI_NoTextLineCollection;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCTextData);
                l_ElemPMI.CCEPMI_TextLineCollection = (UnifiedInterop.CCEPMITextData*)ptr.ToPointer();
                for (int i = 0; i < CCEPMI_NoTextLineCollection; i++)
                {
                    l_ElemPMI.CCEPMI_TextLineCollection[i] = CCEPMI_TextLineCollection[i].Clone2();
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_TextLineCollection = null;
            }
            l_ElemPMI.CCEPMI_IsViewNormal = CCEPMI_IsViewNormal;
            if (CCEPMI_ViewPlane != null)
            {
                // The plane goes into a new managed array, so the interop result never shares the
                // array with this annotation; a null plane becomes the identity, as in Clone.
                l_ElemPMI.CCEPMI_ViewPlane = new double[CCEPMI_ViewPlane.Length];
                for (int i = 0; i < CCEPMI_ViewPlane.Length; i++)
                {
                    l_ElemPMI.CCEPMI_ViewPlane[i] = CCEPMI_ViewPlane[i];
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_ViewPlane = new double[16];
                for (int i = 0; i < l_ElemPMI.CCEPMI_ViewPlane.Length; i++)
                {
                    l_ElemPMI.CCEPMI_ViewPlane[i] = 0;
                }
                l_ElemPMI.CCEPMI_ViewPlane[0] = 1; //Row 1 Column 1
                l_ElemPMI.CCEPMI_ViewPlane[5] = 1;
                l_ElemPMI.CCEPMI_ViewPlane[10] = 1;
                l_ElemPMI.CCEPMI_ViewPlane[15] = 1;
            }
            l_ElemPMI.CCEPMI_LeaderPosition = CCEPMI_LeaderPosition;
            l_ElemPMI.CCEPMI_NoLeader = CCEPMI_NoLeader;
            if (l_ElemPMI.CCEPMI_NoLeader != 0 && CCEPMI_Leader != null)
            {
                int l_ECCEleader = Marshal.SizeOf(*CCEPMI_Leader) * l_ElemPMI.CCEPMI_NoLeader;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCEleader);
                l_ElemPMI.CCEPMI_Leader = (UnifiedInterop.DRARINIXLeader*)ptr.ToPointer();
                for (int j = 0; j < l_ElemPMI.CCEPMI_NoLeader; j++)
                {
                    // Each leader's Clone2 also allocates a new interop point buffer for that
                    // leader.
                    l_ElemPMI.CCEPMI_Leader[j] = CCEPMI_Leader[j].Clone2();
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_Leader = null;
            }
            l_ElemPMI.CCEPMI_NoTail = CCEPMI_NoTail;
            if (l_ElemPMI.CCEPMI_NoTail != 0 && CCEPMI_Tail != null)
            {
                int l_ECCtaild = Marshal.SizeOf(*CCEPMI_Tail) * l_ElemPMI.CCEPMI_NoTail;
                IntPtr ptr = Marshal.AllocHGlobal(l_ECCtaild);
                l_ElemPMI.CCEPMI_Tail = (UnifiedInterop.DRARINIXTail*)ptr.ToPointer();
                for (int j = 0; j < l_ElemPMI.CCEPMI_NoTail; j++)
                {
                    // Each tail's Clone2 likewise gives the interop tail a freshly allocated point
                    // buffer.
                    l_ElemPMI.CCEPMI_Tail[j] = CCEPMI_Tail[j].Clone2();
                }
            }
            else
            {
                l_ElemPMI.CCEPMI_Tail = null;
            }
            return l_ElemPMI;
        }
        #endregion
    }
}
