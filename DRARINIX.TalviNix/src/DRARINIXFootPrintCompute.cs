/*
 * Builds the footprint of a tree node's solid bodies as Parasolid sheet faces on a plane offset
 * along the view direction, then draws it and measures its bounding rectangle. MakeFootPrint
 * collects the bodies, makes a four-corner projection sheet, gets outline curves, groups them into
 * trim loops and trim sets, and trims one sheet per set before choosing the faces kept in
 * m_SelFaceList. Curves, plane surface, separation and outer loop stay in fields, so
 * MakeFootPrintWithExistingOutLines can re-trim them only after a MakeFootPrint.
 * MakeBoundingRectangle then derives length, breadth, area and corners; Release frees the GL
 * lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;
using DRARINIX.DisplayUtility;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.MathUtil;
using DRARINIX.Drivers;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;

namespace DRARINIX.TalviNix
{
    /// <summary>	
    /// Calculates the Auto Footprint of the selected node through Parasolid API.
    /// Auto footprinting is the shadow/projection of all parts of the node 
    /// in a direction normal to the direction chosen by the user
    /// </summary> 
    public sealed partial class DRARINIXFootPrintCompute
    {
        //m_GLFootPrintFaceTag - List of all the PS Faces(being represented as GLLIST) removed by User
        //m_OutlineList - GL LIST representing the footprint Outline   
        //m_LengthList - GL LIST representing the length of the footprint(a line)
        //m_GLBoxList = GL LIST representing the bounding Box of the footprint
        List<uint> m_GLFootPrintFaceTag = new List<uint>();
        /// <summary>
        /// Each of the three display-list ids is taken once per instance; later runs compile into
        /// the same id again, and Release deletes all three.
        /// </summary>
        uint m_OutlineList = (uint)UniqueIDGenerator.GetUniqueTag();        
        uint m_LengthList = (uint)UniqueIDGenerator.GetUniqueTag();
        uint m_GLBoxList = (uint)UniqueIDGenerator.GetUniqueTag();

        //Root node of the sub assembly to footprint
        DRARINIXTreeNode rootNode = null;

        /// <summary>
        /// Set only by ComputePlaneBoundingDimensions, as the larger of the two rectangle extents.
        /// </summary>
        private double m_dFootPrintBoxLength;     //Length of the footprint
        /// <summary>
        /// The smaller of the two rectangle extents; equal extents give equal length and breadth.
        /// </summary>
        private double m_dFootPrintBoxBreadth;    //Breadth of the footprint
        /// <summary>
        /// Sum of the kernel areas of the selected faces, not length times breadth, so holes and
        /// gaps inside the rectangle do not count.
        /// </summary>
        private double m_dFootPrintArea;          //Area of the footprint

        /// <summary>
        /// Corner order is fixed by ComputePlaneBoundingDimensions: sides 1-2 and 3-0 are the
        /// length and 0-1 and 2-3 the breadth, which HighlightLength and HighlightBreadth rely on.
        /// </summary>
        private List<EsPoint> m_BoundaryPoints; //List of 4 Point corresponding to the Bounding rectangle of footprint
        /// <summary>
        /// Replaced with a new list by each footprint run and emptied by ClearFootPrintPSFace; it
        /// stays null until a run reaches face selection.
        /// </summary>
        private List<int> m_SelFaceList = null;     //List of all the PS Faces corresponding to footprint shape
        /// <summary>
        /// Set by GetPlanePoints to the plane origin, offset along the view direction;
        /// ComputePlaneBoundingDimensions measures every point from it.
        /// </summary>
        private EsPoint m_PtOnPlane;
        /// <summary>
        /// The constructor and MakeReferenceDirection write into these objects, while the
        /// RefDirection and ViewDirection setters replace them outright.
        /// </summary>
        private EsUnitVector m_ViewDirection = new EsUnitVector();
        private EsUnitVector m_RefDir = new EsUnitVector();

        // ConsiderVoids-True: Consider the Solid & Voids
        private bool m_bConsiderVoids = false;
        /// <summary>
        /// Set false at the start of each run and true once the face lists have been built, even
        /// when the run then returns false.
        /// </summary>
        public bool m_bFootPrintComputed = false; // Can be used to tell explicitly if footprinting was done using PS boolean.

        /// <summary>
        /// Read through NeedFootPrintDisplay; when false, runs still select faces but compile no
        /// display list.
        /// </summary>
        private bool bNeedFootPrintDisplay = true;

        /// <summary>
        /// Trim-loop number to its curves and parallel intervals, split into inner and outer loops;
        /// rebuilt by FindInnerAndOuterLoops on every run.
        /// </summary>
        Dictionary<int, List<CURVE_t>> innerloopsdict;
        Dictionary<int, List<INTERVAL_t>> innerloopsintervalsdict;
        Dictionary<int, List<CURVE_t>> outerloopsdict;
        Dictionary<int, List<INTERVAL_t>> outerloopsintervalsdict;
        /// <summary>
        /// Trim-set number to the curves, intervals and trim-loop numbers of that set, three
        /// parallel lists per key; rebuilt by SortCurvesListByTrimSets.
        /// </summary>
        Dictionary<int, List<CURVE_t>> SortedCurvesListBytrimset;
        Dictionary<int, List<INTERVAL_t>> SortedIntervalsListBytrimset;
        Dictionary<int, List<int>> SortedTrimloopsBytrimset;
        /// <summary>
        /// Outline separation plus 1e-5, set by CreateSPCurves2 and reused by the existing-outline
        /// path as both the loop-joining and the trimming tolerance.
        /// </summary>
        double maxseperation = 0.0;
        /// <summary>
        /// Surface of the projection sheet's first face, kept so the existing-outline path can trim
        /// copies of it.
        /// </summary>
        SURF_t planesurface;
        /// <summary>
        /// Outer loop of the projection sheet's face from the last MakeFootPrint; MarkFaces starts
        /// from its face.
        /// </summary>
        int outerplane;
        /// <summary>
        /// Outline curves with their intervals at the same index; kept after MakeFootPrint for the
        /// existing-outline path.
        /// </summary>
        List<CURVE_t> curvesList;
        List<INTERVAL_t> intervalsList;

        /// <summary>
        /// Passed to PsUtility.CreateOutlineCurves and to ImprintCurvesOnPlane; changed through
        /// OutlineTolerance.
        /// </summary>
        private double m_dOutlineTolerance = 0.00001;
        // This is used by some case to turn off the footprint offset
        private bool m_bFootPrintOffset = true;

        // Check state reported for a valid trimmed sheet
        private const int CheckStateOk = 16401;


        #region Constructor

        /// <summary> 
        /// Constructor
        ///<param name="node">The root node of the sub assembly for whIch footprinting needs to be done.
        ///<param name="viewDirection">The viewing direction of the footprint.
        ///<param name="refDirection">The referencing(width) direction of the footprint.
        /// </summary>                
        public DRARINIXFootPrintCompute(DRARINIXTreeNode node, EsUnitVector viewDirection, EsUnitVector refDirection)
        {
            // The node is used later by CollectBodies, GetPlanePoints and DisplayFootPrintFace for
            // its bodies and bounding box.
            rootNode = node;

            // A null direction leaves the field's default vector in place; MakeReferenceDirection
            // later derives a reference direction when that vector is zero.
            if (viewDirection != null) {
                m_ViewDirection.coord = viewDirection.coord;
            }

            if (refDirection != null){
                m_RefDir.coord = refDirection.coord;
            }
        }

        #endregion

        #region Property

        /// <summary> 
        /// Consider Voids Property. True to consider voids Or else defaults to false.
        ///</summary>
        public bool ConsiderVoids
        {
            // Read by FindInnerAndOuterLoops and SortCurvesListByTrimSets, so a change shows only
            // after another run such as DoFootPrintingWithExistingOutLines.
            set { m_bConsiderVoids = value; }
            get { return m_bConsiderVoids; }
        }

        /// <summary> 
        /// Reference Direction Property. The referencing(width) direction of the footprint.
        ///</summary>
        public EsUnitVector RefDirection
        {
            get { return m_RefDir; }
            set
            {
                // MakeReferenceDirection may then replace the assigned object with a corrected
                // unit vector, so the getter need not return what was set; a null value is
                // replaced by a new vector.
                m_RefDir = value;
                MakeReferenceDirection();
            }
        }

        /// <summary> 
        /// View Direction Property. The footprinting direction of the foorprint.
        ///</summary>
        public EsUnitVector ViewDirection
        {
            get { return m_ViewDirection; }
            // No correction happens here; MakeFootPrint and MakeBoundingRectangle call
            // MakeReferenceDirection against the new view direction before using it.
            set { m_ViewDirection = value; }
        }

        /// <summary> 
        /// Footprint faces Property. Read only. Gets the list for PS faces of footprint.
        ///</summary>
        public List<int> FootPrintFaces
        {
            // Null before any run has selected faces and after Release.
            get { return m_SelFaceList; }
        }

        /// <summary> 
        /// Footprint area Property. Read only.
        ///</summary>
        public double FootPrintArea
        {
            get { return m_dFootPrintArea; }
        }

        /// <summary> 
        /// Footprint length Property. Read only.
        ///</summary>
        public double FootPrintLength
        {
            get { return m_dFootPrintBoxLength; }
        }

        /// <summary> 
        /// Footprint breadth Property. Read only.
        ///</summary>
        public double FootPrintBreadth
        {
            get { return m_dFootPrintBoxBreadth; }
        }
        #endregion

        /// <summary> 
        /// Release Function. Frees all the resources.
        ///</summary>
        public void Release()
        {
            // Per-face lists go first, then the outline, highlight and box lists, each only if GL
            // still reports it as a list.
            ClearGlFaceList();
            if (GlUtility.IsGLList(m_OutlineList))
            {
                GlUtility.DelGLListAndId(m_OutlineList, 1);
            }
            if (GlUtility.IsGLList(m_LengthList))
            {
                GlUtility.DelGLListAndId(m_LengthList, 1);
            }
            if (GlUtility.IsGLList(m_GLBoxList))
            {
                GlUtility.DelGLListAndId(m_GLBoxList, 1);
            }

            // After this the instance holds no directions, root node or face-tag list, so it is
            // not meant for another footprint run.
            m_RefDir = null;
            m_ViewDirection = null;
            rootNode = null;
            m_GLFootPrintFaceTag = null;

            if (m_BoundaryPoints != null)
            {
                m_BoundaryPoints.Clear();
            }

            m_BoundaryPoints = null;
            ClearFootPrintPSFace();
        }

        /// <summary>
        /// Empties and drops the selected face list; does nothing when it is already null.
        /// </summary>
        private void ClearFootPrintPSFace()
        {
            if (m_SelFaceList != null)
            {
                m_SelFaceList.Clear();
                m_SelFaceList = null;
            }
        }

        /// <summary>
        /// This method performs the footprinting and highlights the wted region(this is still 3d, not the bounding rect)    
        ///</summary>
        public bool DoFootPrinting(bool bRemoveRedundant)
        {
            bool bRetVal = false;
            try
            {
                // Any exception from either step turns into false; the bounding rectangle's own
                // result does not change the return value, so true can come with no box drawn.
                bRetVal = MakeFootPrint(bRemoveRedundant);
                if (bRetVal)
                {
                    MakeBoundingRectangle();

                }
            }
            catch (Exception)
            {
                bRetVal = false;
            }
            return bRetVal;
        }

        /// <summary> 
        /// Function to perform the footprinting WITH EXISTING OUTLINE LINES ONLY.
        /// This function has to be done for tool changes only.
        ///</summary>
        public bool DoFootPrintingWithExistingOutLines()
        {
            bool bRetVal = false;
            try
            {
                // Same handling as DoFootPrinting, but re-trims the outline curves kept from the
                // last MakeFootPrint instead of projecting the bodies again.
                bRetVal = MakeFootPrintWithExistingOutLines();
                if (bRetVal)
                {
                    MakeBoundingRectangle();

                }
            }
            catch (Exception)
            {
                bRetVal = false;
            }
            return bRetVal;
        }

        public bool MakeFootPrintWithExistingOutLines()
        {
            // Re-runs loop grouping and trimming on the stored curvesList, intervalsList,
            // maxseperation and planesurface, then marks faces against the stored outerplane; all
            // of these come from an earlier MakeFootPrint.
            m_bFootPrintComputed = false;
            bool result = false;
            List<int> trimmedSheets = new List<int>();
            // With no stored curves this fails at once and the old face list is dropped.
            result = CreateSPCurvesWithExistingOutLines(ref trimmedSheets);
            if (!result)
            {
                ClearFootPrintPSFace();
                return false;
            }
            ClearFootPrintPSFace();
            m_SelFaceList = new List<int>();
            ArrayList selectedFacesList = new ArrayList(); //to display boundary edges later
            // One dictionary across all trimmed sheets, so a face already keyed by an earlier
            // sheet is not added again.
            Dictionary<int, bool> faceStateList = new Dictionary<int, bool>();
            for (int i = 0; i < trimmedSheets.Count; i++)
            {
                int plane = trimmedSheets[i];
                // result keeps only the last sheet's MarkFaces outcome.
                result = MarkFaces(plane, outerplane, ref faceStateList);
            }
            // Every keyed face becomes a footprint face; those marked true also go to
            // selectedFacesList, and a non-empty list switches the display to boundary edges only.
            var e = faceStateList.GetEnumerator();
            while (e.MoveNext())
            {
                m_SelFaceList.Add(e.Current.Key);
                if (e.Current.Value)
                {
                    selectedFacesList.Add(e.Current.Key);
                }
            }
            faceStateList.Clear();
            if (result && NeedFootPrintDisplay)
            {
                bool bCurveDisp = false;
                if (selectedFacesList.Count > 0)
                {
                    bCurveDisp = true;
                }
                result = DisplayFootPrintFace(bCurveDisp, selectedFacesList);
            }
            m_bFootPrintComputed = true;
            return result;
        }


        //Creates trimmed body with curveslist and intervalslist
        private unsafe bool CreateSPCurvesWithExistingOutLines(ref List<int> trimmedSheets)
        {
            // Both stored lists must be non-empty; they are filled only by a MakeFootPrint that
            // got outline curves.
            if (curvesList == null || curvesList.Count == 0 || intervalsList == null || intervalsList.Count == 0)
                return false;
            bool result = false;

            // Same grouping as CreateSPCurves2, with the separation already widened by 1e-5 there.
            List<int> trimloopsList = FindTrimLoops(curvesList, intervalsList, maxseperation);
            FindInnerAndOuterLoops(trimloopsList, curvesList, intervalsList);
            SortCurvesListByTrimSets();

            // Trim sets are handled independently; each gives at most one trimmed sheet.
            foreach (KeyValuePair<int, List<CURVE_t>> trimset in SortedCurvesListBytrimset)
            {
                var key = trimset.Key;
                List<CURVE_t> curveslist = trimset.Value;
                List<INTERVAL_t> curveIntervals;
                // The three sorted dictionaries share keys and per-key list lengths, so index i
                // lines up across curves, intervals and loop numbers.
                SortedIntervalsListBytrimset.TryGetValue(key, out curveIntervals);
                List<int> trimloopsList1 = new List<int>();
                SortedTrimloopsBytrimset.TryGetValue(key, out trimloopsList1);
                List<int> trimSets = new List<int>();
                List<int> Trimloops_in = new List<int>();
                List<CURVE_t> Curveslist_in = new List<CURVE_t>();
                List<INTERVAL_t> CurveIntervals_in = new List<INTERVAL_t>();
                for (int i = 0; i < curveslist.Count; i++)
                {
                    Curveslist_in.Add(curveslist[i]);
                    CurveIntervals_in.Add(curveIntervals[i]);
                    Trimloops_in.Add(trimloopsList1[i]);
                    // Every curve of one call carries the same trim-set number, the dictionary
                    // key.
                    trimSets.Add(key);
                }
                ENTITY_t surface_in;
                // Each trim set is trimmed against its own copy of the stored plane surface rather
                // than the stored one itself.
                ENTITY.copy((ENTITY_t)planesurface, &surface_in);
                int sheetBody = 0;
                result = GetTrimmedSheetBody(Curveslist_in, CurveIntervals_in, (SURF_t)surface_in, Trimloops_in, trimSets, maxseperation, ref sheetBody);
                if (result)
                {
                    trimmedSheets.Add(sheetBody);
                }
            }
            // true tells only whether the last trim set succeeded; failed sets just leave no sheet
            // in trimmedSheets.
            return result;
        }


        //Make the footprint body
        private bool MakeFootPrint(bool bRemRedundant)
        {
            m_bFootPrintComputed = false;
            List<int> psBodyList = new List<int>();
            DRARINIXTransBodyList localTransBodyList = new DRARINIXTransBodyList();
            // Bodies that had to be transformed are also recorded in localTransBodyList and
            // deleted on every return path below; the collect result is not tested here, and an
            // empty body list fails at CreateProjectionPlane.
            CollectBodies(ref psBodyList, ref localTransBodyList);

            // Derives or corrects m_RefDir before it is used to lay out the plane.
            MakeReferenceDirection();

            // The % result must be zero within 1e-8, the same test MakeReferenceDirection ends
            // with, or the run stops before any plane is made.
            if (!MathUtility.EQ_0(m_ViewDirection % m_RefDir, 0.00000001))
            {
                localTransBodyList.DeleteAllBodies();
                return false;
            }

            if (m_PtOnPlane == null)
            {
                m_PtOnPlane = new EsPoint();
            }
            // Also sets m_PtOnPlane; with no bodies the returned list is empty.
            var planePoints = GetPlanePoints(psBodyList, ref m_PtOnPlane);
            int plane = 0;

            // Fewer than three points or a kernel failure ends the run here.
            if (!CreateProjectionPlane(planePoints, ref plane))
            {
                localTransBodyList.DeleteAllBodies();
                return false;
            }

            int outerLoop = 0;
            
            // The face of this outer loop is the base for MarkFaces and RemoveRedundantFaces.
            if (!GetPlaneOuterLoop(plane, ref outerLoop))
            {
                localTransBodyList.DeleteAllBodies();
                return false;
            }

            // New lists replace any kept from a previous run, so the existing-outline path always
            // reuses the latest outline.
            curvesList = new List<CURVE_t>();
            intervalsList = new List<INTERVAL_t>();
            double maxSep = 0.0;
            bool isPlane = false;
            List<int> trimmedSheets = new List<int>();
            // Gets outline curves for the view direction and plane point at OutlineTolerance,
            // together with maxSep, which CreateSPCurves2 widens into the trimming tolerance.
            if (PsUtility.CreateOutlineCurves(psBodyList, m_ViewDirection, m_PtOnPlane, OutlineTolerance, ref curvesList, ref intervalsList, ref maxSep))
            {
                isPlane = CreateSPCurves2(plane, maxSep, ref trimmedSheets);
            }
            else
            {
                isPlane = false;
            }

            // Stored before the isPlane check, so the existing-outline path has an outer loop even
            // when this run made no sheet.
            outerplane = outerLoop;
            // Transformed copies are no longer needed once the outline curves exist.
            localTransBodyList.DeleteAllBodies();
            if (!isPlane)
            {
                return false;
            }
            ClearFootPrintPSFace();
            m_SelFaceList = new List<int>();
            ArrayList selectedFacesList = new ArrayList(); //to display boundary edges later
            // With bRemRedundant the trimmed sheets are ignored and faces come from the two-state
            // walk around the projection face; selectedFacesList stays empty, so every edge of
            // those faces is drawn.
            if (bRemRedundant)
            {

                isPlane = RemoveRedundantFaces(outerLoop, ref m_SelFaceList);
            }
            else
            {
                // Face tag to flag: true for faces reached through the outer face's loop edges,
                // false for the remaining faces of each trimmed sheet.
                Dictionary<int, bool> faceStateList = new Dictionary<int, bool>();
                for (int i = 0; i < trimmedSheets.Count; i++)
                {
                    int plane1 = trimmedSheets[i];
                    isPlane = MarkFaces(plane1, outerLoop, ref faceStateList);
                }
                var e = faceStateList.GetEnumerator();
                while (e.MoveNext())
                {
                    m_SelFaceList.Add(e.Current.Key);
                    if (e.Current.Value)
                    {
                        selectedFacesList.Add(e.Current.Key);
                    }
                }
                faceStateList.Clear();
            }
            // DisplayFootPrintFace always returns true, so isPlane is not changed by it.
            if (isPlane && NeedFootPrintDisplay)
            {
                bool bCurveDisp = false;
                if (selectedFacesList.Count > 0)
                {
                    bCurveDisp = true;
                }
                isPlane = DisplayFootPrintFace(bCurveDisp, selectedFacesList);
            }
            m_bFootPrintComputed = true;

            planePoints.Clear();
            return isPlane;
        }

        //Creates trimmed body with planesurface,maxseperation and outlinetolerance for trimming
        private unsafe bool CreateSPCurves2(int plane, double maxSep, ref List<int> trimmedSheets)
        {
            bool result = false;
            int num_faces = 0;
            FACE_t* faces;
            // The projection sheet's faces; only the first readable surface is used below.
            BODY.ask_faces((BODY_t)plane, &num_faces, &faces);
            List<SURF_t> surfaces = new List<SURF_t>();
            for (int i = 0; i < num_faces; i++)
            {
                SURF_t srf;
                // Faces whose surface cannot be read are skipped.
                ERROR.code_t fflag = FACE.ask_surf(faces[i], &srf);
                if (fflag == (ERROR.code_t)0)
                {
                    surfaces.Add(srf);
                }
            }
            double tolerance = 0.00001;
            // For example a reported separation of 0.002 becomes 0.00201, used both to join curve
            // ends into loops and as the trimming tolerance.
            maxseperation = maxSep + tolerance;
            List<int> trimloopsList = FindTrimLoops(curvesList, intervalsList, maxseperation);
            FindInnerAndOuterLoops(trimloopsList, curvesList, intervalsList);
            SortCurvesListByTrimSets();



            foreach (KeyValuePair<int, List<CURVE_t>> trimset in SortedCurvesListBytrimset)
            {
                var key = trimset.Key;
                List<CURVE_t> curveslist = trimset.Value;
                List<INTERVAL_t> curveIntervals;
                SortedIntervalsListBytrimset.TryGetValue(key, out curveIntervals);
                List<int> trimloopsList1 = new List<int>();
                SortedTrimloopsBytrimset.TryGetValue(key, out trimloopsList1);
                List<int> trimSets = new List<int>();
                List<int> Trimloops_in = new List<int>();
                List<CURVE_t> Curveslist_in = new List<CURVE_t>();
                List<INTERVAL_t> CurveIntervals_in = new List<INTERVAL_t>();
                for (int i = 0; i < curveslist.Count; i++)
                {
                    Curveslist_in.Add(curveslist[i]);
                    CurveIntervals_in.Add(curveIntervals[i]);
                    Trimloops_in.Add(trimloopsList1[i]);
                    trimSets.Add(key);
                }
                // planesurface is kept for MakeFootPrintWithExistingOutLines; it is set only when
                // at least one trim set exists.
                planesurface = surfaces[0];
                ENTITY_t surface_in;
                // A fresh copy per trim set, as in the existing-outline path.
                ENTITY.copy((ENTITY_t)surfaces[0], &surface_in);
                int sheetBody = 0;
                result = GetTrimmedSheetBody(Curveslist_in, CurveIntervals_in, (SURF_t)surface_in, Trimloops_in, trimSets, maxseperation, ref sheetBody);
                if (result)
                {
                    trimmedSheets.Add(sheetBody);
                }

            }
            // As there, only the last set's outcome is returned.
            return result;
        }

        //Creates trimmed sheet body with the input 
        private unsafe bool GetTrimmedSheetBody(List<CURVE_t> Curveslist_in, List<INTERVAL_t> CurveIntervals_in, SURF_t surface_in, List<int> trimloops_in, List<int> trimsets_in, double maxSep, ref int sheetBody)
        {

            // Turns each model-space curve into curves on the plane surface, gives each piece the
            // trim set and trim loop of its source curve, and trims one sheet body from all of
            // them.
            bool ret = false;
            List<INTERVAL_t> intervals_out = new List<INTERVAL_t>();
            List<SPCURVE_t> planeSpCurvesList = new List<SPCURVE_t>();
            List<int> trimsets_out = new List<int>();
            List<int> trimloops_out = new List<int>();
            for (int i = 0; i < Curveslist_in.Count; i++)
            {
                CURVE.make_spcurves_o_t spopt = new CURVE.make_spcurves_o_t(true);
                int n_spcurves = 0;
                SPCURVE_t* spcurves_out;
                // A curve the kernel cannot convert is dropped without failing the sheet; one
                // input curve can yield several spcurves.
                var flag = CURVE.make_spcurves_2(Curveslist_in[i], CurveIntervals_in[i], surface_in, maxSep, &spopt, &n_spcurves, &spcurves_out);
                if (flag == (ERROR.code_t)0)
                {
                    for (int j = 0; j < n_spcurves; j++)
                    {
                        planeSpCurvesList.Add(spcurves_out[j]);
                        INTERVAL_t curInterval;
                        // Each spcurve's interval is read back from the kernel, because the source
                        // interval belongs to the source curve's parameters.
                        CURVE.ask_interval((CURVE_t)spcurves_out[j], &curInterval);
                        intervals_out.Add(curInterval);
                        trimsets_out.Add(trimsets_in[i]);
                        trimloops_out.Add(trimloops_in[i]);
                    }
                }
            }
            // The trim data arrays are unmanaged: curves and intervals on the stack, trim-set and
            // trim-loop numbers from the process heap, all sized by the spcurve count.
            CURVE_t* spcurves_in = stackalloc CURVE_t[planeSpCurvesList.Count];
            int* trimsets_in1 = (int*)System.Runtime.InteropServices.Marshal.AllocHGlobal(planeSpCurvesList.Count * sizeof(int)).ToPointer();
            int* trimloops_in1 = (int*)System.Runtime.InteropServices.Marshal.AllocHGlobal(planeSpCurvesList.Count * sizeof(int)).ToPointer();
            INTERVAL_t* intervals_in = stackalloc INTERVAL_t[intervals_out.Count];

            // trimsets_out and trimloops_out hold one entry per output spcurve, taken from the
            // input curve each spcurve came from.
            for (int i = 0; i < planeSpCurvesList.Count; i++)
            {
                spcurves_in[i] = (CURVE_t)planeSpCurvesList[i];
                trimsets_in1[i] = trimsets_out[i];
                trimloops_in1[i] = trimloops_out[i];
                intervals_in[i] = intervals_out[i];
            }
            // Each array index describes one spcurve: its curve, interval, loop number and set
            // number.
            SURF.trim_data_t trim_data2 = default(SURF.trim_data_t);
            trim_data2.n_spcurves = planeSpCurvesList.Count;
            trim_data2.spcurves = spcurves_in;
            trim_data2.intervals = intervals_in;
            trim_data2.trim_loop = trimloops_in1;
            trim_data2.trim_set = trimsets_in1;

            var make_sheet_options = new SURF.make_sheet_trimmed_o_t(true);
            BODY_t plane1;
            check_state_t check_state;
            // maxSep is passed as the trimming tolerance.
            ERROR.code_t flag1 = SURF.make_sheet_trimmed(surface_in, trim_data2, maxSep, &make_sheet_options, &plane1, &check_state);
            // A sheet counts only when there is no error and the check state equals CheckStateOk;
            // otherwise sheetBody is left unchanged.
            if (flag1 == (ERROR.code_t)0 && (int)check_state == CheckStateOk)
            {
                sheetBody = (int)plane1;
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }


        //Finds all the inner and outer loops of sheet body
        private void FindInnerAndOuterLoops(List<int> trim_loops, List<CURVE_t> curveslist_in, List<INTERVAL_t> intervalsList_in)
        {
            // Groups curves by loop number, then classifies each loop by how many other loops'
            // bounding boxes contain its own.
            Dictionary<int, List<CURVE_t>> curveslist_bytrimloops = new Dictionary<int, List<CURVE_t>>();
            Dictionary<int, List<INTERVAL_t>> intervalslist_bytrimloops = new Dictionary<int, List<INTERVAL_t>>();

            innerloopsdict = new Dictionary<int, List<CURVE_t>>();
            innerloopsintervalsdict = new Dictionary<int, List<INTERVAL_t>>();
            outerloopsdict = new Dictionary<int, List<CURVE_t>>();
            outerloopsintervalsdict = new Dictionary<int, List<INTERVAL_t>>();


            // trim_loops, curveslist_in and intervalsList_in are parallel: index i is one curve.
            for (int i = 0; i < trim_loops.Count; i++)
            {
                List<CURVE_t> curves = new List<CURVE_t>();
                List<INTERVAL_t> intervals = new List<INTERVAL_t>();

                var key = trim_loops[i];
                if (curveslist_bytrimloops.ContainsKey(key))
                {
                    curveslist_bytrimloops.TryGetValue(key, out curves);
                    curves.Add(curveslist_in[i]);
                    intervalslist_bytrimloops.TryGetValue(key, out intervals);
                    intervals.Add(intervalsList_in[i]);
                }
                else
                {
                    curves.Add(curveslist_in[i]);
                    curveslist_bytrimloops.Add(key, curves);
                    intervals.Add(intervalsList_in[i]);
                    intervalslist_bytrimloops.Add(key, intervals);
                }
            }
            var e = curveslist_bytrimloops.GetEnumerator();
            while (e.MoveNext())
            {
                var key = e.Current.Key;
                List<CURVE_t> newcurveslist = e.Current.Value;
                List<INTERVAL_t> newintervalslist;
                intervalslist_bytrimloops.TryGetValue(key, out newintervalslist);
                // Box of this loop, tested against every other loop's box below.
                double[] newbbox = FindBoundingBox(newcurveslist, newintervalslist);
                var e1 = curveslist_bytrimloops.GetEnumerator();
                int counter = 0;
                while (e1.MoveNext())
                {
                    var key1 = e1.Current.Key;
                    if (key1 == key)
                        continue;
                    List<CURVE_t> curveslist = e1.Current.Value;
                    List<INTERVAL_t> intervalslist;
                    intervalslist_bytrimloops.TryGetValue(key1, out intervalslist);
                    double[] bbox = FindBoundingBox(curveslist, intervalslist);
                    // True when this loop's box lies inside the other's; identical boxes contain
                    // each other, so two loops with the same box each count one.
                    bool flag = CompareBBox(newbbox, bbox);
                    if (flag)
                    {
                        counter++;
                    }
                }
                // Depth 1 is always inner, even without voids; SortCurvesListByTrimSets then drops
                // inner loops unless m_bConsiderVoids is set.
                if (counter == 1)
                {
                    innerloopsdict.Add(key, newcurveslist);
                    innerloopsintervalsdict.Add(key, newintervalslist);
                }
                else if (counter > 1 && counter % 2 != 0 && m_bConsiderVoids == true)
                {
                    innerloopsdict.Add(key, newcurveslist);
                    innerloopsintervalsdict.Add(key, newintervalslist);
                }
                else if (counter > 1 && counter % 2 == 0 && m_bConsiderVoids == true)
                {
                    // Example: a plate (no box around it) is outer, a hole in it (depth 1) inner,
                    // and an island in the hole (depth 2) outer only when voids are considered;
                    // without voids any loop at depth 2 or more goes into neither dictionary.
                    outerloopsdict.Add(key, newcurveslist);
                    outerloopsintervalsdict.Add(key, newintervalslist);
                }
                else if (counter == 0)
                {
                    outerloopsdict.Add(key, newcurveslist);
                    outerloopsintervalsdict.Add(key, newintervalslist);
                }
            }
        }

        //Sorts the curveslist and trimloops according to the trimsets
        private void SortCurvesListByTrimSets()
        {
            // Each outer loop gets its own trim set, numbered 0 upward in outerloopsdict
            // enumeration order; inner loops join the set of an outer loop that encloses them.
            SortedCurvesListBytrimset = new Dictionary<int, List<CURVE_t>>();
            SortedIntervalsListBytrimset = new Dictionary<int, List<INTERVAL_t>>();
            SortedTrimloopsBytrimset = new Dictionary<int, List<int>>();
            //Inner loop entities should also be added to the sortedcurveslist
            int counter = 0;
            // Inner loops are placed first and only when voids are considered; otherwise holes are
            // left out and each trim set is a plain outer outline.
            if (innerloopsdict.Count > 0 && m_bConsiderVoids == true)
            {
                var e = innerloopsdict.GetEnumerator();
                while (e.MoveNext())
                {
                    var key = e.Current.Key;
                    List<CURVE_t> curveslist = e.Current.Value;
                    List<INTERVAL_t> intervalslist;
                    innerloopsintervalsdict.TryGetValue(key, out intervalslist);
                    List<int> trimloopsList1 = new List<int>();
                    for (int j = 0; j < curveslist.Count; j++)
                    {
                        // Each curve's trim-loop number is its loop key.
                        trimloopsList1.Add(key);
                    }
                    // With a single outer loop counter stays at 0, that loop's set; otherwise it
                    // becomes the enumeration index of the first outer loop whose box holds this
                    // inner loop's box.
                    if (outerloopsdict.Count > 1)
                    {
                        var e1 = outerloopsdict.GetEnumerator();
                        int counter1 = 0;
                        double[] newbbox = FindBoundingBox(curveslist, intervalslist);
                        while (e1.MoveNext())
                        {
                            var key1 = e1.Current.Key;
                            List<CURVE_t> curveslist1 = e1.Current.Value;
                            List<INTERVAL_t> intervalslist1;
                            outerloopsintervalsdict.TryGetValue(key1, out intervalslist1);
                            double[] bbox = FindBoundingBox(curveslist1, intervalslist1);
                            bool flag = CompareBBox(newbbox, bbox);
                            if (flag)
                            {
                                // The index matches the set number the outer pass below gives the
                                // same loop, because both walk outerloopsdict in the same order.
                                counter = counter1;
                                break;
                            }
                            counter1++;
                        }
                    }
                    // counter is not reset per inner loop, so one with no enclosing outer loop
                    // goes into the previous inner loop's set, or set 0 for the first.
                    if (SortedCurvesListBytrimset.ContainsKey(counter))
                    {
                        List<CURVE_t> curveslist1;
                        SortedCurvesListBytrimset.TryGetValue(counter, out curveslist1);
                        for (int i = 0; i < curveslist.Count; i++)
                        {
                            curveslist1.Add(curveslist[i]);
                        }
                        List<INTERVAL_t> intervalslist1;
                        SortedIntervalsListBytrimset.TryGetValue(counter, out intervalslist1);
                        for (int i = 0; i < intervalslist.Count; i++)
                        {
                            intervalslist1.Add(intervalslist[i]);
                        }
                        List<int> trimloopsList2;
                        SortedTrimloopsBytrimset.TryGetValue(counter, out trimloopsList2);
                        for (int i = 0; i < trimloopsList1.Count; i++)
                        {
                            trimloopsList2.Add(trimloopsList1[i]);
                        }
                    }
                    else
                    {
                        // The inner loop's own lists become the set's lists, so outer curves added
                        // later are appended to them.
                        SortedCurvesListBytrimset.Add(counter, curveslist);
                        SortedIntervalsListBytrimset.Add(counter, intervalslist);
                        SortedTrimloopsBytrimset.Add(counter, trimloopsList1);
                    }
                }
            }
            // Restarts numbering for outer loops: the first outer loop is set 0, the next set 1,
            // and so on.
            counter = 0;
            if (outerloopsdict.Count > 0)
            {
                var e = outerloopsdict.GetEnumerator();
                while (e.MoveNext())
                {
                    var key = e.Current.Key;
                    List<CURVE_t> curveslist = e.Current.Value;
                    List<INTERVAL_t> intervalslist;
                    outerloopsintervalsdict.TryGetValue(key, out intervalslist);
                    List<int> trimloopsList1 = new List<int>();
                    for (int j = 0; j < curveslist.Count; j++)
                    {
                        trimloopsList1.Add(key);
                    }
                    // True when inner loops were already put in this set; the outer curves are
                    // then appended after them.
                    if (SortedCurvesListBytrimset.ContainsKey(counter))
                    {
                        List<CURVE_t> curveslist1;
                        SortedCurvesListBytrimset.TryGetValue(counter, out curveslist1);
                        for (int i = 0; i < curveslist.Count; i++)
                        {
                            curveslist1.Add(curveslist[i]);
                        }
                        List<INTERVAL_t> intervalslist1;
                        SortedIntervalsListBytrimset.TryGetValue(counter, out intervalslist1);
                        for (int i = 0; i < intervalslist.Count; i++)
                        {
                            intervalslist1.Add(intervalslist[i]);
                        }
                        List<int> trimloopsList2;
                        SortedTrimloopsBytrimset.TryGetValue(counter, out trimloopsList2);
                        for (int i = 0; i < trimloopsList1.Count; i++)
                        {
                            trimloopsList2.Add(trimloopsList1[i]);
                        }
                    }
                    else
                    {
                        SortedCurvesListBytrimset.Add(counter, curveslist);
                        SortedIntervalsListBytrimset.Add(counter, intervalslist);
                        SortedTrimloopsBytrimset.Add(counter, trimloopsList1);
                    }
                    counter++;
                }
            }

        }

        /// <summary>
        /// The trim loop of each curve, in the order of the curves: curves whose ends meet within
        /// maxSeparation are in one loop, and loops are numbered from 0 in the order their first
        /// curve comes.
        /// </summary>
        private unsafe List<int> FindTrimLoops(List<CURVE_t> curves, List<INTERVAL_t> intervals, double maxSeparation)
        {
            // Each curve contributes two end points, at the start and end of its interval, stored
            // at 2i and 2i+1; an empty list gives an empty result.
            int n = curves.Count;
            double[][] ends = new double[2 * n][];
            for (int i = 0; i < n; i++)
            {
                INTERVAL_t interval = intervals[i];
                ends[2 * i] = EvaluateCurve(curves[i], interval.value[0]);
                ends[2 * i + 1] = EvaluateCurve(curves[i], interval.value[1]);
            }
            // Every curve starts in its own loop, labelled by its own index.
            int[] loopOf = new int[n];
            for (int i = 0; i < n; i++)
                loopOf[i] = i;
            for (int i = 0; i < n; i++)
            {
                for (int j = i + 1; j < n; j++)
                {
                    // When two curves in different loops touch, every curve labelled with j's loop
                    // is relabelled with i's, so chains of touching curves merge transitively.
                    if (loopOf[j] != loopOf[i] && EndsMeet(ends, i, j, maxSeparation))
                    {
                        int merged = loopOf[j];
                        for (int k = 0; k < n; k++)
                        {
                            if (loopOf[k] == merged)
                                loopOf[k] = loopOf[i];
                        }
                    }
                }
            }
            // Labels are renumbered by first appearance; for example labels [0,0,2,2,4] become
            // [0,0,1,1,2].
            List<int> trimLoops = new List<int>(n);
            List<int> loopNumbers = new List<int>();
            for (int i = 0; i < n; i++)
            {
                if (!loopNumbers.Contains(loopOf[i]))
                    loopNumbers.Add(loopOf[i]);
                trimLoops.Add(loopNumbers.IndexOf(loopOf[i]));
            }
            return trimLoops;
        }

        private static bool EndsMeet(double[][] ends, int curve1, int curve2, double maxSeparation)
        {
            // Any of the four pairings of the two curves' ends within maxSeparation, inclusive,
            // joins them, so curve direction does not matter.
            for (int a = 0; a < 2; a++)
            {
                for (int b = 0; b < 2; b++)
                {
                    if (Vector.Distance(ends[2 * curve1 + a], ends[2 * curve2 + b]) <= maxSeparation)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The box { min x, min y, min z, max x, max y, max z } of the curves over their intervals,
        /// from the points of each curve at 16 equal steps of its interval.
        /// </summary>
        private unsafe double[] FindBoundingBox(List<CURVE_t> curves, List<INTERVAL_t> intervals)
        {
            // Each curve gives 17 points, at steps 0 through 16; for an interval from 0 to 2 the
            // step is 0.125.
            const int steps = 16;
            // Starts inverted, so with no curves the box keeps min above max on every axis.
            double[] box = new double[] { double.MaxValue, double.MaxValue, double.MaxValue, double.MinValue, double.MinValue, double.MinValue };
            for (int i = 0; i < curves.Count; i++)
            {
                INTERVAL_t interval = intervals[i];
                for (int step = 0; step <= steps; step++)
                {
                    // Only sampled points count, so the box can be slightly smaller than the
                    // curve's extent between samples.
                    double t = interval.value[0] + (interval.value[1] - interval.value[0]) * step / steps;
                    double[] point = EvaluateCurve(curves[i], t);
                    for (int axis = 0; axis < 3; axis++)
                    {
                        box[axis] = Math.Min(box[axis], point[axis]);
                        box[axis + 3] = Math.Max(box[axis + 3], point[axis]);
                    }
                }
            }
            return box;
        }

        private static unsafe double[] EvaluateCurve(CURVE_t curve, double t)
        {
            VECTOR_t point;
            // A derivative count of 0 asks only for the position at t.
            CURVE.eval(curve, t, 0, &point);
            return new double[] { point.coord[0], point.coord[1], point.coord[2] };
        }

        //Compares two bounding boxes
        private bool CompareBBox(double[] BBox1, double[] BBox2)
        {
            // Tests whether BBox1 lies inside BBox2 on all three axes with 1e-12 slack; the order
            // of arguments matters.
            double bbox_minx = BBox1[0];
            double bbox_miny = BBox1[1];
            double bbox_minz = BBox1[2];
            double bbox_maxx = BBox1[3];
            double bbox_maxy = BBox1[4];
            double bbox_maxz = BBox1[5];
            double newbbox_minx = BBox2[0];
            double newbbox_miny = BBox2[1];
            double newbbox_minz = BBox2[2];
            double newbbox_maxx = BBox2[3];
            double newbbox_maxy = BBox2[4];
            double newbbox_maxz = BBox2[5];
            bool flagx = (MathUtility.GE_M(bbox_minx, newbbox_minx, 1e-12) && MathUtility.LE_M(bbox_maxx, newbbox_maxx, 1e-12));
            bool flagy = (MathUtility.GE_M(bbox_miny, newbbox_miny, 1e-12) && MathUtility.LE_M(bbox_maxy, newbbox_maxy, 1e-12));
            bool flagz = (MathUtility.GE_M(bbox_minz, newbbox_minz, 1e-12) && MathUtility.LE_M(bbox_maxz, newbbox_maxz, 1e-12));
            if (flagx == true && flagy == true && flagz == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Gets the wire loops form Face
        private unsafe bool GetWireLoops(int plane, int outerLoop, ref List<LOOP_t> wireLoops)
        {
            // Looks up the face owning outerLoop, then keeps those of its loops whose type is
            // wire; a kernel error or finding none gives false.
            FACE_t face = (FACE_t)0;

            //Get the PsFace from the PsLoop
            var flLogic = LOOP.ask_face((LOOP_t)outerLoop, &face);
            if(flLogic != (ERROR.code_t)0)
            {
                return false;
            }

            int numLoops = 0;
            LOOP_t* loops;
            //Get the array of PsLoops from the PsFace
            flLogic = FACE.ask_loops(face, &numLoops, &loops);
            if (flLogic != (ERROR.code_t)0)
            {
                return false;
            }

            for (int i = 0; i < numLoops; i++)
            {
                LOOP.type_t loopType;
                flLogic = LOOP.ask_type(loops[i], &loopType); 
                if (flLogic == (ERROR.code_t)0 && loopType == LOOP.type_t.wire)
                {   //Use this PsLoop whith its type is a Wire type loop
                    wireLoops.Add(loops[i]);
                }
            }
            return wireLoops.Count > 0;
        }


        //This sorts the Edges PsPoints sum wise
        private static int SortbyCoordinateSum(EsPoint first, EsPoint next)
        {
            // Orders points by X+Y+Z ascending, e.g. (1,2,3) with sum 6 before (4,0,3) with sum 7;
            // different points with equal sums compare equal.
            double sumFirst = first.X + first.Y + first.Z;
            double sumNext = next.X + next.Y + next.Z;

            if (sumFirst == sumNext)
            {
                return 0;
            }
            else if (sumFirst > sumNext)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        //Joins all the Wire Loops of the PsFace as a Closed Boundary with a curve
        private unsafe bool JoinWireLoops(ref int plane, ref List<LOOP_t> wireLoops)
        {
            //Break the wire loops to edges and edges to points.
            List<EsPoint> points = new List<EsPoint>();

            // Only the start of each loop's first edge and the end of its last edge are kept, two
            // points per loop.
            for (int i = 0; i < wireLoops.Count; i++)
            {
                int numEdges = 0;
                EDGE_t* edges;

                var flLogic = LOOP.ask_edges(wireLoops[i], &numEdges, &edges);
                if (flLogic == (ERROR.code_t)0)
                {
                    if (numEdges >= 1)
                    {
                        EsPoint startPt = new EsPoint();
                        PsUtility.EdgeGetStartPoint((ENTITY_t)edges[0], ref startPt);

                        EsPoint endPt = new EsPoint();
                        PsUtility.EdgeGetEndPoint((ENTITY_t)edges[numEdges - 1], ref endPt);

                        points.Add(startPt);
                        points.Add(endPt);
                    }
                }
            }

            //Sort the stored points in ascen. order of their X+Y+Z values.
            points.Sort(SortbyCoordinateSum);

            //Make Curves from the ordered CoordinatePoints.
            List<CURVE_t> curveList = new List<CURVE_t>();
            List<INTERVAL_t> intervalList = new List<INTERVAL_t>();

            // Pairs points: each pass takes the lowest-sum point and looks for another within 1e-4
            // of it, first at index 1, then onward while the sum difference stays under 0.0005.
            while (true)
            {
                var eachPt = points[0];
                int nextIndex = 1;
                var nextPt = points[nextIndex];
                bool ptMatched = true;
                if ((eachPt - nextPt).GetMagnitude() > 0.0001)
                {
                    ptMatched = false;
                    // When the next point does not match and fewer than three remain, pairing ends
                    // with those points unused.
                    if (points.Count < 3)
                    {
                        break;
                    }

                    double sumPt = eachPt.X + eachPt.Y + eachPt.Z;
                    for (int count = 2; count < points.Count; count++)
                    {
                        nextPt = null;
                        nextPt = points[count];
                        double sumEach = nextPt.X + nextPt.Y + nextPt.Z;
                        // Points within 1e-4 of each other differ in X+Y+Z by at most about
                        // 1.73e-4, so stopping at 0.0005 never skips a true partner.
                        if (sumEach - sumPt >= 0.0005)
                        { //Leaving second iteration
                            break;
                        }
                        if ((eachPt - nextPt).GetMagnitude() <= 0.0001)
                        {
                            ptMatched = true;
                            nextIndex = count;
                            break;
                        }
                    }
                }
                if (ptMatched)
                {
                    // A matched pair becomes a line through the first point along their
                    // difference, bounded by the interval between the two points.
                    EsUnitVector dir = (eachPt - nextPt).GetUnitVector();

                    LINE_t line = default(LINE_t);
                    int curLine = 0;
                    PsUtility.CreateLine(eachPt.coord, dir.coord, ref curLine);
                    line.Value = curLine;

                    VECTOR_t start_vector = new  VECTOR_t(eachPt.coord);
                    VECTOR_t end_vector = new  VECTOR_t(nextPt.coord);
                    INTERVAL_t curveInterval;
                    CURVE.find_vector_interval((CURVE_t)line, start_vector, end_vector, &curveInterval);

                    curveList.Add((CURVE_t)line);
                    intervalList.Add(curveInterval);

                    //Removing the matched pair of coordinates 
                    points.RemoveAt(nextIndex);
                    // Removing nextIndex before 0 keeps nextIndex valid; removing 0 first would
                    // shift it down by one.
                    points.RemoveAt(0);
                }
                else
                {
                    // An unmatched point is discarded and the next lowest-sum point is tried.
                    points.RemoveAt(0);
                }

                if (points.Count == 0)
                {
                    break;
                }
            }

            // With no lines made the result stays true and nothing is imprinted.
            bool fFlag = true;
            if (curveList.Count > 0 && curveList.Count == intervalList.Count)
            {
                fFlag = ImprintCurvesOnPlane(ref plane, ref curveList, ref intervalList, OutlineTolerance);
            }
            curveList.Clear();
            intervalList.Clear();

            return fFlag;
        }


        /// <summary> 
        /// Function to Make the 4 Point Bounding Rectangle.
        /// Calls Helper functions to calculate the dimensions of the box.
        ///</summary>
        public bool MakeBoundingRectangle()
        {
            // The reference direction is corrected again first, against whatever view direction is
            // now set; on either failure below the old box list is deleted so no outdated
            // rectangle is drawn.
            if (!MakeReferenceDirection())
            {
                if (GlUtility.IsGLList(FootPrintBoxList))
                {
                    GlUtility.DeleteGLList(FootPrintBoxList);
                }
                return false;
            }

            // Works from the faces and plane point left by the last footprint run.
            if (!ComputePlaneBoundingDimensions(m_SelFaceList, m_PtOnPlane))
            {
                if (GlUtility.IsGLList(FootPrintBoxList))
                {
                    GlUtility.DeleteGLList(FootPrintBoxList);
                }
                return false;
            }
            FootPrintBoxDisplay();
            return true;
        }



        /// <summary>
        /// The projection plane: a planar sheet body on the four corner points. False when the
        /// kernel makes none.
        /// </summary>
        private bool CreateProjectionPlane(List<EsPoint> planePoints, ref int plane)
        {
            // Needs at least three points; GetPlanePoints returns four or none.
            if (planePoints == null || planePoints.Count < 3)
                return false;
            VECTOR_t[] corners = new VECTOR_t[planePoints.Count];
            for (int i = 0; i < planePoints.Count; i++)
                corners[i] = new VECTOR_t(planePoints[i].coord);
            BODY_t sheet;
            if (BODY.create_sheet_polygon(corners.Length, corners, out sheet) != ERROR.code_t.no_errors)
                return false;
            // plane holds the new sheet's body tag, used as a body by GetPlaneOuterLoop and
            // CreateSPCurves2.
            plane = sheet.Value;
            return true;
        }

        /// <summary>
        /// The bounding rectangle of the footprint faces on the plane through ptOnPlane: its sides
        /// run along the reference direction and across it in the plane, its corners go to
        /// m_BoundaryPoints in order, and the longer side (1-2 and 3-0) is the length, the shorter
        /// (0-1 and 2-3) the breadth; the area is the faces' own.
        /// </summary>
        private bool ComputePlaneBoundingDimensions(List<int> faces, EsPoint ptOnPlane)
        {
            // Needs selected faces and a plane point from a run.
            if (faces == null || faces.Count == 0 || ptOnPlane == null)
                return false;
            TOPOL_t[] topols = new TOPOL_t[faces.Count];
            for (int i = 0; i < faces.Count; i++)
                topols[i] = new TOPOL_t(faces[i]);
            ArrayList points = new ArrayList();
            // Coarse tessellation points of the faces stand in for their extent, so the rectangle
            // follows those points.
            PsUtility.GetTopologyTessiliatedPoints(topols, DRARINIXCloudPntDensity.COARSE, ref points, false);
            if (points.Count == 0)
                return false;

            // u is the reference direction and v the cross product of view and u, both normalised,
            // giving the two rectangle axes.
            double[] u = (double[])m_RefDir.coord.Clone();
            Vector.Normalize(ref u);
            double[] v = VectorMath.VectorCross(m_ViewDirection.coord, u);
            Vector.Normalize(ref v);
            double uMin = double.MaxValue, uMax = double.MinValue, vMin = double.MaxValue, vMax = double.MinValue;
            // Each point's offset from ptOnPlane is reduced to its u and v coordinates, whose
            // ranges give the rectangle.
            foreach (double[] point in points)
            {
                double[] d = VectorMath.VectorSubtract(point, ptOnPlane.coord);
                double a = VectorMath.VectorDot(d, u);
                double b = VectorMath.VectorDot(d, v);
                uMin = Math.Min(uMin, a);
                uMax = Math.Max(uMax, a);
                vMin = Math.Min(vMin, b);
                vMax = Math.Max(vMax, b);
            }
            // Corner 0 is the low corner; 0-1 runs along the shorter side.
            bool uLonger = (uMax - uMin) >= (vMax - vMin);
            // Example: u from 0 to 10 and v from 0 to 4 give corners (0,0), (0,4), (10,4), (10,0),
            // length 10 and breadth 4; equal ranges take the first order.
            double[][] corners = uLonger
                ? new double[][] { new[] { uMin, vMin }, new[] { uMin, vMax }, new[] { uMax, vMax }, new[] { uMax, vMin } }
                : new double[][] { new[] { uMin, vMin }, new[] { uMax, vMin }, new[] { uMax, vMax }, new[] { uMin, vMax } };
            m_BoundaryPoints = new List<EsPoint>(4);
            foreach (double[] corner in corners)
            {
                // Corners map back to model space as ptOnPlane + a*u + b*v.
                m_BoundaryPoints.Add(new EsPoint(ptOnPlane.coord[0] + corner[0] * u[0] + corner[1] * v[0],
                    ptOnPlane.coord[1] + corner[0] * u[1] + corner[1] * v[1],
                    ptOnPlane.coord[2] + corner[0] * u[2] + corner[1] * v[2]));
            }
            m_dFootPrintBoxLength = Math.Max(uMax - uMin, vMax - vMin);
            m_dFootPrintBoxBreadth = Math.Min(uMax - uMin, vMax - vMin);
            // The footprint's area is that of its faces.
            m_dFootPrintArea = 0.0;
            foreach (int face in faces)
            {
                double area = 0.0;
                // Faces whose area the helper cannot give are left out of the sum.
                if (PsUtility.FaceGetArea(face, ref area))
                    m_dFootPrintArea += area;
            }
            return true;
        }

        /// <summary> 
        /// Function to Make the Reference Direction if it is not given by the user or for corrections if it is given
        ///</summary>
        private bool MakeReferenceDirection()
        {
            // A null reference is replaced by a new vector before the checks.
            if (m_RefDir == null)
            {
                m_RefDir = new EsUnitVector();
            }
            if (m_RefDir.IsZeroVector())
            {
                // With a zero reference the vector comes from PsUtility.GetPerpenVector based on
                // the view direction; this branch always returns true.
                double[] refDir = new double[3];
                PsUtility.GetPerpenVector(m_ViewDirection.coord, m_RefDir.coord, ref refDir);
                m_RefDir.coord = refDir;   //Now the ref direction is the Perpendicular to view Vector
                refDir = null;
            }
            else if(m_ViewDirection != null && !m_ViewDirection.IsZeroVector() &&  !MathUtility.EQ_0(m_RefDir % m_ViewDirection, 0.00000001))
            {
                // Otherwise a non-zero view with a non-zero % result is corrected by two *
                // products against the view direction into a unit vector; if the % test still
                // fails, false is returned and m_RefDir keeps the corrected value.
                var newRefDir = m_RefDir * m_ViewDirection;
                newRefDir.Normalize();
                m_RefDir = (newRefDir * m_ViewDirection).GetUnitVector();
                newRefDir = null;
                if (!MathUtility.EQ_0(m_RefDir % m_ViewDirection, 0.00000001))
                {
                    return false;
                }
            }
            // A reference that already passes the test, or a null or zero view direction, leaves
            // m_RefDir unchanged here.
            return true;
        }
        #region PsMethods

        /// <summary> 
        /// Function to Collect all Parasolid Bodies and create multiple copies in case if any part is Multiinstantiated
        /// in the tree.
        ///</summary>
        private bool CollectBodies(ref List<int> collectedBodies, ref DRARINIXTransBodyList TransBodyList)
        {
            // Only document-file nodes are requested from the root node.
            List<NODETYPE> types = new List<NODETYPE>(1);
            types.Add(NODETYPE.NODETYPE_DOCUMENTFILE);

            Dictionary<DRARINIXTreeNode, NODETYPE> nodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();

            rootNode.GetNodesOfTypes(types, true, ref nodes);
            types.Clear();
            var e = nodes.GetEnumerator();
            while (e.MoveNext())
            {
                EntityItemNode entityNode = e.Current.Key as EntityItemNode;
                //Rejecting GTK/CAT footprint data and take geom only
                if (String.IsNullOrEmpty(entityNode.Tag as string) || String.Compare(entityNode.Tag as string, "ES_gen_footprint") != 0)
                {
                    // Nodes tagged exactly ES_gen_footprint, by a case-sensitive compare, are
                    // skipped; of the rest, only the solid and overall-bounding subtypes
                    // contribute a body.
                    if (entityNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids || entityNode.GetEsDataSubtype() == ESDATASUBTYPE.Parasolid_OverAllBounding_Subtype)
                    {
                        bool isDataTransformed = false;
                        // The transformed tag is always the one collected; when isDataTransformed
                        // is set it is also listed so the caller can delete it.
                        int transformedBodyTag = entityNode.GetTransformedBodyTag(ref isDataTransformed);
                        collectedBodies.Add(transformedBodyTag);
                        if (isDataTransformed)
                        {
                            TransBodyList.AddBody(transformedBodyTag);
                        }

                    }
                }
            }
            return (collectedBodies.Count > 0);
        }

        /// <summary>
        /// Function to get the outer loop of the PsFace from the PsBody.
        ///</summary>
        private unsafe bool GetPlaneOuterLoop(int plane, ref int loop)
        {
            // Scans the plane body's faces and stops at the first one with a non-zero outer loop;
            // a failing face resets the loop to 0 and is skipped.
            List<int> faceList = new List<int>();
            PsUtility.GetFaceList(plane, ref faceList);

            if (faceList.Count < 1)
            {
                return false;
            }
            FACE.find_outer_loop_o_t opt = new FACE.find_outer_loop_o_t(true);
            LOOP_t outerLoop = (LOOP_t)0;
            for (int i = 0; i < faceList.Count; i++)
            {
                var flLogic = FACE.find_outer_loop((FACE_t)faceList[i], &opt, &outerLoop);
                if ( flLogic != (ERROR.code_t)0)
                {
                    outerLoop = (LOOP_t)0;
                    continue;
                }
                if ((int)outerLoop != 0)
                {
                    break;
                }
            }
            loop = (int)outerLoop;
            faceList.Clear();
            // false when no face yields an outer loop.
            return ((int)outerLoop != 0) ? true : false;
        }

        /// <summary> 
        /// Function to Remove the internal Faces of the Box which may result as an effect of Multilevel Components.
        /// This is Done from the co-relation of the Faces depending on the existence of an Outerloop
        ///</summary>
        private unsafe bool RemoveRedundantFaces(int outerLoop, ref List<int> faceList)
        {
            // Two-colours faces by adjacency: the projection face is false, neighbours reached
            // through the first edge of each of its loops are true, and IdentifyInnerFaces
            // alternates states further out.
            FACE_t face = (FACE_t)0;
            var flLogic = LOOP.ask_face((LOOP_t)outerLoop, &face);
            if(flLogic != (ERROR.code_t)0)
            {
                return false;
            }
            //dictFaceState is maintaintained for each Plane seperately for algorithm implementation, false - Northern State, true - Southern State.
            Dictionary<FACE_t, bool> faceStateList = new Dictionary<FACE_t, bool>();
            // Adding the start face first stops the walk from coming back to it.
            faceStateList.Add(face, false);
            bool faceState = true;
            int numLoops = 0;
            LOOP_t* loops;
            FACE.ask_loops(face, &numLoops, &loops);

            for (int i = 0; i < numLoops; i++)
            {
                int numEdges = 0;
                EDGE_t* edges;

                if (LOOP.ask_edges(loops[i], &numEdges, &edges) == (ERROR.code_t)0 && (numEdges >= 1))
                {
                    int numAdjacents = 0;
                    FACE_t* adjacentFaces;
                    // Only the first edge of each loop is followed, so faces touching a loop only
                    // on later edges are reached, if at all, through other faces.
                    EDGE.ask_faces(edges[0], &numAdjacents, &adjacentFaces);
                    for (int j = 0; j < numAdjacents; j++)
                    {
                        if (faceStateList.ContainsKey(adjacentFaces[j]) == false)
                        {
                            faceStateList.Add(adjacentFaces[j], faceState);
                            IdentifyInnerFaces((int)adjacentFaces[j], !faceState, ref faceStateList);
                        }
                    }

                    // Arrays returned by the kernel are released with MEMORY.free once read.
                    if (edges != null)
                    {
                        MEMORY.free(edges);
                        edges = null;
                    }
                    if (adjacentFaces != null)
                    {
                        MEMORY.free(adjacentFaces);
                        adjacentFaces = null;
                    }
                }
            }
            if (loops != null)
            {
                MEMORY.free(loops);
                loops = null;
            }
            // Example: start face false, neighbour A true, A's neighbour B false, B's neighbour C
            // true; faceList gets A and C.
            if (faceStateList.Count > 0)
            {
                var e = faceStateList.GetEnumerator();
                while (e.MoveNext())
                {
                    if (e.Current.Value == true)
                    {
                        faceList.Add((int)e.Current.Key);
                    }

                }
            }
            faceStateList.Clear();
            // true once the start face is found; failures inside IdentifyInnerFaces do not change
            // it.
            return true;
        }


        /// <summary> 
        /// Helper Function for RemoveRedundantFaces to add faces to the removal face list recursively.
        ///</summary>
        private unsafe bool IdentifyInnerFaces(int face, bool bFaceState, ref Dictionary<FACE_t, bool> faceStateList)
        {
            // Marks every unseen neighbour of face with bFaceState and recurses into it with the
            // opposite state, depth first.
            bool ret = true;
            int numLoops = 0;
            LOOP_t* loops;
            var flLogic = FACE.ask_loops((FACE_t)face, &numLoops, &loops);
            if ( flLogic != (ERROR.code_t)0)
            {
                return false;
            }
            for (int i = 0; i < numLoops; i++)
            {
                int numEdges = 0;
                EDGE_t* edges;
                // A loop without edges or with an edge query error ends the scan of this face with
                // false.
                if (LOOP.ask_edges(loops[i], &numEdges, &edges) != (ERROR.code_t)0 || numEdges < 1)
                {
                    if (edges != null)
                    {
                        MEMORY.free(edges);
                        edges = null;
                    }
                    ret = false;
                    break;
                }
                int numFaces = 0;
                FACE_t* faces;
                flLogic = EDGE.ask_faces(edges[0], &numFaces, &faces);
                if (flLogic == (ERROR.code_t)0)
                {
                    for (int j = 0; j < numFaces; j++)
                    {
                        // Faces already in the dictionary keep their first state, which also ends
                        // cycles in the walk.
                        if ((int)faces[j] != face && faceStateList.ContainsKey(faces[j]) == false)
                        {
                            faceStateList.Add(faces[j], bFaceState);
                            IdentifyInnerFaces((int)faces[j], !bFaceState, ref faceStateList);
                        }
                    }
                }
                else
                {
                    ret = false;
                }

                if (edges != null)
                {
                    MEMORY.free(edges);
                    edges = null;
                }
                if (faces != null)
                {
                    MEMORY.free(faces);
                    faces = null;
                }
                // A failed neighbour query stops the remaining loops of this face.
                if (ret == false)
                {
                    break;
                }
            }
            if (loops != null)
            {
                MEMORY.free(loops);
                loops = null;
            }
            return ret;
        }



        /// <summary> 
        /// Function to mark the selected faces. 
        /// The variable is also an outpur variable whose value is set relative to the outerloop of the plane passed.
        /// This makes the variable to track the selected Faces. It is a dictionary with Key-FACEOrPLANE and Value-isPlane or not.
        ///</summary>
        private unsafe bool MarkFaces(int plane, int outerLoop, ref Dictionary<int, bool> faceStateList)
        {
            // The base is the face owning outerLoop, while plane is a trimmed sheet body whose
            // faces fill faceList.
            FACE_t face = (FACE_t)0;
            var verdict = LOOP.ask_face((LOOP_t)outerLoop, &face);
            if (verdict != (ERROR.code_t)0)
            {
                return false;
            }

            List<int> faceList = new List<int>();
            PsUtility.GetFaceList(plane, ref faceList);

            if (faceList.Count < 1)
            {
                return false;
            }

            // The base face is taken out of the sheet's list if present, so it is never marked
            // false.
            if (faceList.Contains((int)face))
            {
                faceList.Remove((int)face);
            }

            int numLoops = 0;
            LOOP_t* loops;
            if (FACE.ask_loops(face, &numLoops, &loops) != (ERROR.code_t)0)
            {
                return false;

            }

            for (int i = 0; i < numLoops; i++)
            {
                int numEdges = 0;
                EDGE_t* edges;
                if (LOOP.ask_edges(loops[i], &numEdges, &edges) != (ERROR.code_t)0 || (numEdges < 1))
                {
                    continue;
                }
                int numAdjacents = 0;
                FACE_t* adjacentFaces;
                EDGE.ask_faces(edges[0], &numAdjacents, &adjacentFaces);
                for (int j = 0; j < numAdjacents; j++)
                {
                    // Neighbours reached through the first edge of each base-face loop are marked
                    // true once; the base face itself is never keyed here.
                    if (faceStateList.ContainsKey((int)adjacentFaces[j]) == false)
                    {
                        if ((int)face != (int)adjacentFaces[j])
                        {
                            faceStateList.Add((int)adjacentFaces[j], true); //Only those adjacent faces which are not there in facelist are selected. 
                        }                                                   //Keeping track of all the faces as keys in dictionary to avoid other visited faces.
                        // A neighbour that belongs to this sheet is taken out of faceList so it is
                        // not marked false later.
                        if (faceList.Contains((int)adjacentFaces[j]))
                        {
                            faceList.Remove((int)adjacentFaces[j]);
                        }
                    }
                }
                if (edges != null)
                {
                    MEMORY.free(edges);
                    edges = null;
                }
                if (adjacentFaces != null)
                {
                    MEMORY.free(adjacentFaces);
                    adjacentFaces = null;
                }
            }
            // All sheet faces not reached as neighbours are marked false.
            foreach (int item in faceList)
            {
                faceStateList.Add((int)item, false);
            }
            if (loops != null)
            {
                MEMORY.free(loops);
                loops = null;
            }
            faceList.Clear();
            // true when any face is keyed, which includes faces from earlier calls sharing the
            // dictionary.
            return (faceStateList.Count > 0);
        }


        /// <summary> 
        /// Function to imprint the curves  on the face of body and create a trimmed body.
        ///</summary>
        private unsafe bool ImprintCurvesOnPlane(ref int refPlane, ref List<CURVE_t> curvesList, ref List<INTERVAL_t> intervalsList, double tolerance)
        {
            //Opts for trimming the planefaces 
            BODY.imprint_cus_normal_o_t imprintOpts = new BODY.imprint_cus_normal_o_t(true);
            // Curves and intervals are copied into arrays in the same order for the kernel call;
            // refPlane itself is not reassigned.
            TOPOL.track_r_t track = default(TOPOL.track_r_t);

            CURVE_t[] curvesArray = new CURVE_t[curvesList.Count];
            INTERVAL_t[] intervalsArray = new INTERVAL_t[intervalsList.Count];

            for (int index = 0; index < curvesList.Count; index++)
            {
                curvesArray[index] = curvesList[index];
            }
            for (int index = 0; index < intervalsList.Count; index++)
            {
                intervalsArray[index] = intervalsList[index];
            }
            // The tolerance is the one passed in, OutlineTolerance when called from JoinWireLoops;
            // the result reports only whether the kernel returned no error.
            var i = BODY.imprint_cus_normal((BODY_t)refPlane, curvesList.Count, curvesArray, intervalsArray, tolerance, &imprintOpts, &track);

            curvesArray = null;
            intervalsArray = null;

            return (i == (ERROR.code_t)0); //No Errors.
        }


        /// <summary> 
        /// Function to Set up the Plane to project the footprint.
        /// The top point of the plane and the views are also set.
        ///</summary>
        private List<EsPoint> GetPlanePoints(List<int> psBodyList, ref EsPoint ptOnPlane)
        {
            // The root node's bounding box gives a centre and a diagonal length for the probes
            // below.
            double[] bBoxCenter = new double[3];
            EnSuiteUIUtility.Box3D boundBox = rootNode.GetNodeBoundingBox();
            MathUtility.ComputeBBoxMidPoint(boundBox, ref bBoxCenter);
            double bBoxDiagLength = Vector.Distance(new double[] { boundBox.xmax, boundBox.ymax, boundBox.zmax }, new double[] { boundBox.xmin, boundBox.ymin, boundBox.zmin });

            List<EsPoint> lPoints = new List<EsPoint>(4);
            // With no bodies no probes are made and the returned list is empty.
            if (psBodyList.Count > 0)
            {
                double dIntersectionParm = 0.0;
                // Each probe gets a direction and a second vector; the distance from the box
                // centre to the returned point is used as the extent along that direction.
                var WidthPoint = PsUtility.ObtainPointOnBBoxFace(bBoxCenter, bBoxDiagLength, m_ViewDirection.coord, m_RefDir.coord, psBodyList, ref dIntersectionParm);
                var LenDist1 = Vector.Distance(bBoxCenter, WidthPoint);

                var BreadthPoint = PsUtility.ObtainPointOnBBoxFace(bBoxCenter, bBoxDiagLength, m_RefDir.coord, m_ViewDirection.coord, psBodyList, ref dIntersectionParm);
                var BreadthDist1 = Vector.Distance(bBoxCenter, BreadthPoint);

                EsUnitVector _FootRefDirReversed1 = m_RefDir.GetReversedVector();
                var _FootPrintWidthPoint = PsUtility.ObtainPointOnBBoxFace(bBoxCenter, bBoxDiagLength, _FootRefDirReversed1.coord, m_ViewDirection.coord, psBodyList, ref dIntersectionParm);
                var LenDist2 = Vector.Distance(bBoxCenter, _FootPrintWidthPoint);

                // dirVec is the normalised * product of view and reference directions, the sheet's
                // second in-plane axis.
                var dirVec = m_ViewDirection * m_RefDir;
                dirVec.Normalize();
                var _FootPrintBreadthPoint = PsUtility.ObtainPointOnBBoxFace(bBoxCenter, bBoxDiagLength, dirVec.coord, m_ViewDirection.coord, psBodyList, ref dIntersectionParm);
                var BreadthDist2 = Vector.Distance(bBoxCenter, _FootPrintBreadthPoint);
                var dirVecReversed = dirVec.GetReversedVector();
                var _FootViewAltPoint = PsUtility.ObtainPointOnBBoxFace(bBoxCenter, bBoxDiagLength, dirVecReversed.coord, m_ViewDirection.coord, psBodyList, ref dIntersectionParm);
                var _FootViewAltDist = Vector.Distance(bBoxCenter, _FootViewAltPoint);

                // Example: sums of 10, 10 and 5 sort to [5,10,10], so the plane is offset by 2.5
                // along the view direction; a result under 0.005 is raised to 0.005.
                List<double> explodedLengths = new List<double>(3);
                explodedLengths.Add(2 * LenDist1);
                explodedLengths.Add(BreadthDist1 + LenDist2);
                explodedLengths.Add(BreadthDist2 + _FootViewAltDist);
                explodedLengths.Sort();
                double FootPrintViewDist = 0;
                // With the offset turned off the plane passes through WidthPoint itself.
                if (m_bFootPrintOffset)
                {
                    FootPrintViewDist = explodedLengths[0] * 0.5;
                    explodedLengths.Clear();
                    if (FootPrintViewDist < 0.005) { FootPrintViewDist = 0.005; }
                }
                // ptOnPlane is the plane origin for the whole run, also used by
                // CreateOutlineCurves and the bounding rectangle.
                var _ptOnPlane = MathUtility.FindEndPoint(new EsPoint(WidthPoint), FootPrintViewDist, m_ViewDirection);
                ptOnPlane.coord = _ptOnPlane.coord;
                // Relative to ptOnPlane the corners span -LenDist2 to BreadthDist1 along m_RefDir
                // and -_FootViewAltDist to BreadthDist2 along dirVec, each scaled by 1.25; e.g. 4,
                // 6, 3 and 2 give -7.5 to 5 and -2.5 to 3.75.
                var widthEndPoint = MathUtility.FindEndPoint(_ptOnPlane, BreadthDist1 * 1.25, m_RefDir);
                _ptOnPlane = MathUtility.FindEndPoint(widthEndPoint, BreadthDist2 * 1.25, dirVec);
                lPoints.Add(_ptOnPlane);
                widthEndPoint = MathUtility.FindEndPoint(_ptOnPlane, (BreadthDist1 + LenDist2) * 1.25, _FootRefDirReversed1);
                lPoints.Add(widthEndPoint);
                _ptOnPlane = MathUtility.FindEndPoint(widthEndPoint, (BreadthDist2 + _FootViewAltDist) * 1.25, dirVecReversed);
                lPoints.Add(_ptOnPlane);
                widthEndPoint = MathUtility.FindEndPoint(_ptOnPlane, (LenDist2 + BreadthDist1) * 1.25, m_RefDir);
                lPoints.Add(widthEndPoint);
                _ptOnPlane = null;
                widthEndPoint = null;
                WidthPoint = null;
                BreadthPoint = null;
                _FootPrintWidthPoint = null;
                _FootPrintBreadthPoint = null;
                _FootViewAltPoint = null;
                _FootRefDirReversed1 = null;
                dirVec = null;
                dirVecReversed = null;
            }

            
            bBoxCenter = null;
            return lPoints;
        }
        #endregion

        # region ADD GL-CALLBACKS FOR REMOVING FACES

        public bool NeedFootPrintDisplay
        {
            get
            {
                return bNeedFootPrintDisplay;
            }
            set
            {
                bNeedFootPrintDisplay = value;
            }
        }

        // Used to store foot print gllist ID
        public uint FootPrintGlList
        {
            // The compiled footprint faces and edges, rebuilt by each DisplayFootPrintFace.
            get { return m_OutlineList; }
        }
         
        // Used to store foot print gllist ID highlighting length
        public uint FootPrintHighlightGLList
        {
            // Holds the red length or breadth highlight, whichever was made last.
            get { return m_LengthList; }  
        }
        // Used to store foot print bounding box as gllist
        public uint FootPrintBoxList
        {
            get { return m_GLBoxList; }
        }

        /// <summary> 
        /// Callback Function to tag the GLList fro removing.
        ///</summary>
        private void Frustrum_m_GlPsTag_FromGo(uint GlPsTag, int PSTag)
        {
                // Called while PsUtility.CreateFaceDisplayList runs; each reported list id is
                // stored once so it can be called inside m_OutlineList and deleted later.
                if (!m_GLFootPrintFaceTag.Contains(GlPsTag))
                {
                   m_GLFootPrintFaceTag.Add(GlPsTag);
                }
        }

        /// <summary> 
        /// Function to Delete all the GLLists.
        ///</summary>
        private void ClearGlFaceList()
        {
            // Null after Release, in which case there is nothing to delete.
            if (m_GLFootPrintFaceTag == null)
            {
                return;
            }
            for (int i = 0; i < m_GLFootPrintFaceTag.Count; i++)
            {
                if (GlUtility.IsGLList(m_GLFootPrintFaceTag[i]))
                {
                    GlUtility.DelGLListAndId(m_GLFootPrintFaceTag[i], 1);
                }
            }
            m_GLFootPrintFaceTag.Clear();
        }

        /// <summary> 
        /// Function to Display the footprint face (Partial display of faces only). This Outline Tesseletions are created for the remaining faces.
        /// 
        ///</summary>
        private bool DisplayFootPrintFace(bool bBoundaryEdges, ArrayList faceListEdgeTess)
        {
            // Half the root bounding-box diagonal, passed as the size value to face list creation
            // and edge tessellation.
            EnSuiteUIUtility.Box3D boundBox = rootNode.GetNodeBoundingBox();
            double xdiff = boundBox.xmin - boundBox.xmax;
            double ydiff = boundBox.ymin - boundBox.ymax;
            double zdiff = boundBox.zmin - boundBox.zmax;
            double dMaxLength = Math.Sqrt((xdiff * xdiff) + (ydiff * ydiff) + (zdiff * zdiff)) / 2.0;

            // Old per-face lists are deleted first so m_GLFootPrintFaceTag ends up holding only
            // this call's lists.
            ClearGlFaceList();

            ArrayList localFaceList = new ArrayList();

            foreach (int face in m_SelFaceList)
            {
                localFaceList.Add(face);
            }

            List<int> localEdgeList = new List<int>();
            // Without a boundary list every edge of every selected face is drawn; with one, only
            // the boundary edges of the faces in it.
            if (!bBoundaryEdges)
            {
                foreach (int faceTag in localFaceList)
                {
                    PsUtility.GetEdgeList(faceTag, ref localEdgeList);
                }
            }
            else
            {
                foreach (int faceTag in faceListEdgeTess)
                {
                    PsUtility.FaceGetBoundaryEdges(faceTag, ref localEdgeList);
                }
            }


            // The handler is attached only around this call, so only the lists it creates are
            // collected; removing a new delegate with the same target and method detaches it.
            Frustrum.m_GlPsTag += new DelegateGLPSTag(this.Frustrum_m_GlPsTag_FromGo);
            PsUtility.CreateFaceDisplayList(ref localFaceList, dMaxLength, false);
            Frustrum.m_GlPsTag -= new DelegateGLPSTag(this.Frustrum_m_GlPsTag_FromGo);
            localFaceList.Clear();

            if (GlUtility.IsGLList(m_OutlineList))
            {
                GlUtility.DeleteGLList(m_OutlineList);
            }
            // Compiled, not drawn now: the list replays the per-face lists translucent in the
            // colour below, then the edges in black.
            gl.NewList(m_OutlineList, gl.GL_COMPILE);
            // The attribute push is recorded in the list and matched by PopAttrib before EndList,
            // so state changes stay inside the list.
            gl.PushAttrib(gl.GL_ALL_ATTRIB_BITS);
            gl.PolygonOffset(-4.0f, -4.0f);
            float[] brownColor = { 0.5f, 0.5f, 0f, 1.0f };
            gl.Materialfv(gl.GL_FRONT_AND_BACK, gl.GL_AMBIENT_AND_DIFFUSE, brownColor);
            gl.Enable(gl.GL_BLEND);
            gl.BlendFunc(gl.GL_SRC_ALPHA, gl.GL_ONE_MINUS_SRC_ALPHA);
            gl.PolygonMode(gl.GL_FRONT_AND_BACK, gl.GL_FILL);
            for (int i = 0; i < m_GLFootPrintFaceTag.Count; i++)
            {
                gl.CallList(m_GLFootPrintFaceTag[i]);
            }
            // Edges drawn after this pass the depth test only where they are farther than what is
            // already stored.
            gl.DepthFunc(gl.GL_GREATER);
            gl.Disable(gl.GL_BLEND);

            if (localEdgeList.Count > 0)
            {
                // Edges are tessellated untransformed, with an identity matrix, and with lighting
                // off so the flat colour shows.
                double[,] identity = new double[4, 4] { { 1.0, 0.0, 0.0, 0.0 }, { 0.0, 1.0, 0.0, 0.0 }, { 0.0, 0.0, 1.0, 0.0 }, { 0.0, 0.0, 0.0, 1.0 } };

                GlUtility.LightsOFF();

                gl.Color4f(0.0f, 0.0f, 0.0f, 1.0f);
                gl.LineWidth(1.4f);
                for (int i = 0; i < localEdgeList.Count; i++)
                {
                    PsUtility.TessellateWireBody(new Pair(localEdgeList[i], identity), dMaxLength);
                }
                identity = null;
                GlUtility.LightsON();
            }
            localEdgeList.Clear();

            gl.PopAttrib();
            gl.EndList();
            
            // Always true.
            return true;
        }

        #endregion


        /// <summary> 
        /// Function to Make the Bounding Box for the foot print.
        ///</summary>
        private void FootPrintBoxDisplay()
        {
            // Draws the four sides as dotted lines only when exactly four corners exist; otherwise
            // the previous box list is left as it is.
            if (m_BoundaryPoints != null && m_BoundaryPoints.Count == 4)
            {
                if (GlUtility.IsGLList(m_GLBoxList))
                {
                    GlUtility.DeleteGLList(m_GLBoxList);
                }
                GlUtility.CreateNewList(m_GLBoxList);

                GlUtility.GlSettingsON();

                double[] color = new double[] { 1.0, 1.0, 0.0, 1.0 };

                GlUtility.DrawDottedLine(m_BoundaryPoints[0].coord, m_BoundaryPoints[1].coord, color);
                GlUtility.DrawDottedLine(m_BoundaryPoints[1].coord, m_BoundaryPoints[2].coord, color);
                GlUtility.DrawDottedLine(m_BoundaryPoints[2].coord, m_BoundaryPoints[3].coord, color);
                GlUtility.DrawDottedLine(m_BoundaryPoints[3].coord, m_BoundaryPoints[0].coord, color);

                GlUtility.GLSettingsOFF();

                GlUtility.EndList();
            }
        }

        public void HighlightLength()
        {
            // Sides 1-2 and 3-0 are the length sides, per the corner order from
            // ComputePlaneBoundingDimensions; the previous highlight is cleared first.
            if (m_BoundaryPoints != null && m_BoundaryPoints.Count == 4)
            {
                ClearLengthList();
                GlUtility.CreateNewList(m_LengthList);

                GlUtility.GlSettingsON();

                float[] color = new float[] { 1.0f, 0.0f, 0.0f, 1.0f };
                double[] width = new double[1];
                // The current line width is read here and restored after the thicker highlight
                // lines.
                gl.GetDoublev(gl.GL_LINE_WIDTH, width);

                gl.LineWidth(2.0f);
                GlUtility.DrawLine(m_BoundaryPoints[1].coord, m_BoundaryPoints[2].coord, color);
                GlUtility.DrawLine(m_BoundaryPoints[3].coord, m_BoundaryPoints[0].coord, color);

                gl.LineWidth((float)width[0]);
                width = null;
                GlUtility.GLSettingsOFF();

                GlUtility.EndList();
            }
        }

        /// <summary>
        /// Delete the GL_LIST ID for Breath & Length diemnsions (Mouse Move Episode)
        /// </summary>
        public void ClearLengthList()
        {
            // Uses DeleteGLList rather than the DelGLListAndId call Release makes, and the next
            // highlight compiles into the same id.
            if (GlUtility.IsGLList(m_LengthList))
            {
                GlUtility.DeleteGLList(m_LengthList);
            }
        }

        /// <summary>
        /// Create the GL_LIST ID for Breadth dimension (Mouse Move Episode)
        /// </summary>
        public void HighlightBreadth()
        {
            if (m_BoundaryPoints != null && m_BoundaryPoints.Count == 4)
            {
                // Sides 0-1 and 2-3 are the breadth sides; any previous highlight, length or
                // breadth, is cleared first.
                ClearLengthList();
                GlUtility.CreateNewList(m_LengthList);

                GlUtility.GlSettingsON();

                float[] color = new float[] { 1.0f, 0.0f, 0.0f, 1.0f };
                double[] width = new double[1];
                gl.GetDoublev(gl.GL_LINE_WIDTH, width);

                gl.LineWidth(2.0f);
                GlUtility.DrawLine(m_BoundaryPoints[0].coord, m_BoundaryPoints[1].coord, color);
                GlUtility.DrawLine(m_BoundaryPoints[2].coord, m_BoundaryPoints[3].coord, color);

                gl.LineWidth((float)width[0]);
                width = null;
                GlUtility.GLSettingsOFF();

                GlUtility.EndList();
            }
        }

        // Properties for 3D foot print tessellation control START
        public double OutlineTolerance
        {
            // Takes effect on the next MakeFootPrint; the existing-outline path reuses curves made
            // with the earlier value.
            set { m_dOutlineTolerance = value; }
            get { return m_dOutlineTolerance; }
        }

        /// <summary> This property sets or gets the offset property.
        ///           By default it's always True.</summary>
        ///
        /// <value> <c>true</c> if Offsetnecessary; otherwise, <c>false</c>.</value>
        public bool NeedFootPrintOffset
        {
            set { m_bFootPrintOffset = value; }
            // Only settable from outside; false makes GetPlanePoints put the plane through the
            // probe point with no offset.
            private get { return m_bFootPrintOffset; }
        }
    }
}
