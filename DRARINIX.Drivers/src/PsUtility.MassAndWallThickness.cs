/*
 * Queries and builds geometry in the Parasolid kernel: bounding boxes, planes, mass properties of
 * a planar section, a sheet-metal wall-thickness estimate, and classification of tags by entity
 * class. For section properties, bodies are split into sheets and solids and cut by a plane. Area,
 * perimeter and volume are summed through GetMassProperties, and the kernel is rolled back to a
 * mark afterwards. For wall thickness, GetWallThickness casts a ray from a face along its reversed
 * normal through the body. IsParallelNormalAvailable keeps faces whose opposite face has a
 * parallel normal, and CollectRecurringData picks the most frequent of the measured values.
 * Candidate faces come first from faces with inner loops (CollectInnerLoopFaces) and then from the
 * largest remaining faces (CollectLargerFaces).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        #region Bounding Box
        /// <summary>
        /// Gets the bounding box of the topol entity.
        /// </summary>
        /// <param name="l_TopolEntity">The topol entity.</param>
        private static Box3D GetEntityBoundingBox(TOPOL_t l_TopolEntity)
        {
            unsafe
            {
                Box3D box = new Box3D();

                // An invalid tag returns the freshly constructed Box3D with no kernel call made.
                bool b = IsValidEnty(l_TopolEntity.Value);
                if (!b)
                {
                    return box;
                }

                // A vertex is handled apart from find_box: its position fills both the minimum and
                // the maximum on each axis, giving a zero-size box at that point.
                if (IsVertex((int)l_TopolEntity))
                {
                    double[] pt = new double[3];
                    pt = GetVertexPosition((int)l_TopolEntity);

                    box.xmin = pt[0];
                    box.xmax = pt[0];

                    box.ymin = pt[1];
                    box.ymax = pt[1];

                    box.zmin = pt[2];
                    box.zmax = pt[2];

                    return box;
                }

                // The kernel box stores the three minimum coordinates first and the three maxima
                // after them, which the copies below map onto Box3D's named fields.
                BOX_t kernalBox;
                TOPOL.find_box(l_TopolEntity, &kernalBox);

                box.xmin = kernalBox.coord[0];
                box.ymin = kernalBox.coord[1];
                box.zmin = kernalBox.coord[2];
                box.xmax = kernalBox.coord[3];
                box.ymax = kernalBox.coord[4];
                box.zmax = kernalBox.coord[5];

                return box;
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Builds a kernel plane from a location, a reference direction and an axis, each read as
        /// three coordinates. Plane receives the new tag only when the kernel reports no error; it
        /// keeps its passed-in value when any array is null or creation fails.
        /// </summary>
        public static unsafe bool CreatePlane(double[] PlaneLocation,
           double[] PlaneRefDir,
           double[] PlaneAxis, ref int Plane)
        {
            if (PlaneAxis != null && PlaneRefDir != null && PlaneLocation != null)
            {
                PLANE_sf_t PlaneParm = new PLANE_sf_t();

                PlaneParm.basis_set.axis.coord[0] = PlaneAxis[0];
                PlaneParm.basis_set.axis.coord[1] = PlaneAxis[1];
                PlaneParm.basis_set.axis.coord[2] = PlaneAxis[2];

                PlaneParm.basis_set.ref_direction.coord[0] = PlaneRefDir[0];
                PlaneParm.basis_set.ref_direction.coord[1] = PlaneRefDir[1];
                PlaneParm.basis_set.ref_direction.coord[2] = PlaneRefDir[2];

                PlaneParm.basis_set.location.coord[0] = PlaneLocation[0];
                PlaneParm.basis_set.location.coord[1] = PlaneLocation[1];
                PlaneParm.basis_set.location.coord[2] = PlaneLocation[2];

                PLANE_t PkPlane = new PLANE_t();

                // Any error code other than no_errors yields false without touching Plane.
                ERROR.code_t Ret_Val = PLANE.create(&PlaneParm, &PkPlane);

                if (Ret_Val == ERROR.code_t.PK_ERROR_no_errors)
                {
                    Plane = PkPlane.Value;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Cuts the given bodies with Plane and reports the cut's perimeter, area and volume
        /// through the ref outputs. Those outputs are added to rather than reset, so callers should
        /// pass zeros. Plane is deleted here and the caller's list is emptied, so neither can be
        /// reused afterwards. With an empty list nothing is computed, the plane is kept and the
        /// outputs keep their values.
        /// </summary>
        public static void GetSectionViewProp(ArrayList CurrentBodies, int Plane, double m_NonManiFoldEdgePerimeter,
            ref double SecPerimeter, ref double SectionArea, ref double SecVolume)
        {
            unsafe
            {
                int iCount = CurrentBodies.Count;

                if (iCount > 0)
                {
                    ArrayList SheetBodies = new ArrayList();
                    ArrayList SectionedSolidBodies = new ArrayList();
                    ArrayList SectionedSheetBodies = new ArrayList();
                    MARK_t currMark = new MARK_t();
                    // Everything the kernel creates from here on, including the sectioned bodies,
                    // is discarded by the rollback to this mark at the end; only the plain doubles
                    // written to the outputs survive.
                    MARK.create(&currMark);

                    // Sheet bodies are remembered in their unsectioned form; their perimeter along
                    // the plane is measured separately below rather than through mass properties.
                    for (int i = 0; i < iCount; i++)
                    {
                        BODY_t Body = new BODY_t((int)CurrentBodies[i]);

                        if (IsSheetBody((int)Body))
                        {
                            SheetBodies.Add((int)Body);
                        }
                    }

                    ArrayList Solids = new ArrayList();
                    for (int i = 0; i < CurrentBodies.Count; i++)
                    {
                        BODY.type_t bodyType;
                        bodyType = BODY.type_t.AcornBody;
                        // bodyType is seeded with AcornBody so that, if GetBodyType leaves it
                        // unchanged, the body is not treated as a solid; solid and general bodies
                        // both go to sectioning.
                        GetBodyType(new ENTITY_t((int)CurrentBodies[i]), ref bodyType);
                        if (bodyType == BODY.type_t.SolidBody || bodyType == BODY.type_t.GeneralBody)
                        {
                            Solids.Add(CurrentBodies[i]);
                        }
                    }
                    // Clearing empties the caller's ArrayList as well, since only the reference
                    // was passed; nulling the parameter affects only this method.
                    CurrentBodies.Clear();
                    CurrentBodies = null;

                    // Both jagged arrays are sized by the original body count;
                    // CollectSectionedBodies fills them, and rows it leaves null are skipped
                    // below.
                    int[][] pBodyArray = new int[iCount][];
                    int[][] pThickBodyArray = new int[iCount][];

                    CollectSectionedBodies(Solids, Plane, ref pBodyArray, ref pThickBodyArray, true);

                    Solids.Clear();
                    Solids = null;

                    // From the first array only non-sheet results are kept, as solid pieces whose
                    // volume is summed. Every entry of the second array is kept as a section sheet
                    // whose area and perimeter are summed.
                    for (int i = 0; i < pBodyArray.Length; ++i)
                    {
                        if (pBodyArray[i] != null)
                        {
                            for (int j = 0; j < pBodyArray[i].Length; j++)
                            {
                                if (!IsSheetBody(pBodyArray[i][j]))
                                {
                                    SectionedSolidBodies.Add(pBodyArray[i][j]);
                                }
                            }
                        }
                    }
                    for (int i = 0; i < pThickBodyArray.Length; ++i)
                    {
                        if (pThickBodyArray[i] != null)
                        {
                            for (int j = 0; j < pThickBodyArray[i].Length; j++)
                            {
                                SectionedSheetBodies.Add(pThickBodyArray[i][j]);
                            }
                        }
                    }
                    if (pBodyArray != null)
                    {
                        pBodyArray = null;
                    }
                    if (pThickBodyArray != null)
                    {
                        pThickBodyArray = null;
                    }

                    double m_SheetPerimater = 0.0;
                    // Example: two sheet bodies whose cut lengths are 12.5 and 7.5 add 20.0 to the
                    // final perimeter.
                    for (int i = 0; i < SheetBodies.Count; i++)
                    {
                        m_SheetPerimater += GetSectionedSheetPerimeter((int)SheetBodies[i], Plane);
                    }

                    // The plane is deleted only after the sheet perimeters, which take it as an
                    // argument, have been measured.
                    DeleteEntity(Plane);

                    double TempSecPer = 0.0;
                    // Section sheets are evaluated with periphery on, so SectionArea gets their
                    // summed amount and SecPerimeter their summed periphery. Solids contribute
                    // only their amount to SecVolume; their periphery goes to a temporary that is
                    // not used.
                    GetMassProperties(SectionedSheetBodies, true, true, ref SectionArea, ref SecPerimeter);
                    GetMassProperties(SectionedSolidBodies, false, true, ref SecVolume, ref TempSecPer);

                    // Adding nonmanifold edge perimeter
                    if (SecPerimeter == 0.0 && m_NonManiFoldEdgePerimeter > 0.0)
                    {
                        SecPerimeter += m_NonManiFoldEdgePerimeter;
                    }
                    // The non-manifold perimeter is used only when the section sheets gave no
                    // perimeter at all, while the sheet-body perimeter is always added. Example:
                    // SecPerimeter 0, non-manifold 4.0 and sheets 3.0 give 7.0; SecPerimeter 10
                    // with the same inputs gives 13.0.
                    SecPerimeter += m_SheetPerimater;

                    // Rolling back to the mark removes the sectioned bodies and every other kernel
                    // entity made since it was created; the mark itself is then deleted.
                    MARK.@goto(currMark);
                    MARK.delete(currMark);
                }
            }
        }

        /// <summary>
        /// Evaluates kernel mass properties for every tag in TopologyList in one call. Each
        /// entity's amount is added to Top_Vol_SurfArea and its periphery to Top_SurArea_periphery,
        /// so both outputs accumulate onto what the caller passed. Returns false, leaving the
        /// outputs as they were, when the kernel reports an error or any step throws.
        /// </summary>
        private static unsafe bool GetMassProperties(ArrayList TopologyList, bool Periphery, bool bNeedAmount,
           ref double Top_Vol_SurfArea, ref double Top_SurArea_periphery)
        {
            try
            {
                ERROR.code_t Retval;

                TOPOL_t[] l_Topology = new TOPOL_t[TopologyList.Count];

                // Each entry is unboxed as int before conversion to a kernel tag; a boxed value of
                // another type throws and lands in the catch.
                for (int loop_cnt = 0; loop_cnt < TopologyList.Count; loop_cnt++)
                {
                    l_Topology[loop_cnt] = (TOPOL_t)(int)TopologyList[loop_cnt];
                }

                // Unit density is requested. Periphery false turns off the periphery result, and
                // bNeedAmount false switches to the no-properties density mode, overriding the
                // setting just made.
                TOPOL.eval_mass_props_o_t Options = new TOPOL.eval_mass_props_o_t(true);
                Options.mass = mass_t.mass_unit_density;

                if (Periphery == false)
                {
                    Options.periphery = mass_periphery_t.no_periphery;
                }
                if (bNeedAmount == false)
                {
                    Options.mass = mass_t.mass_unit_density_no_properties;
                }

                double[] pVolumes = new double[TopologyList.Count];
                double[] pavg_densities = new double[TopologyList.Count];
                double[] pSurface_Area = new double[TopologyList.Count];

                // Accuracy 0.0 is passed, and only amounts, average densities and peripheries are
                // requested; the null arguments leave the remaining outputs unrequested.
                Retval = TOPOL.eval_mass_props(TopologyList.Count, l_Topology, 0.0,
                                        &Options, pVolumes, pavg_densities, null, null,
                                        pSurface_Area);
                if (Retval == ERROR.code_t.PK_ERROR_no_errors)
                {
                    // Example: two bodies with amounts 3.0 and 5.0 and peripheries 10.0 and 14.0
                    // add 8.0 and 24.0 to the outputs.
                    for (int LoopCnt = 0; LoopCnt < TopologyList.Count; LoopCnt++)
                    {
                        Top_Vol_SurfArea = Top_Vol_SurfArea + pVolumes[LoopCnt];
                        Top_SurArea_periphery = Top_SurArea_periphery + pSurface_Area[LoopCnt];
                    }

                    pVolumes = null;
                    pavg_densities = null;
                    pSurface_Area = null;

                    return true;
                }
                else
                {
                    pVolumes = null;
                    pavg_densities = null;
                    pSurface_Area = null;

                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Estimates one wall thickness for a sheet-metal body by measuring through up to ten
        /// candidate faces and returning the value that recurs most. Returns -1.0 when nothing
        /// usable is found or the recurring value is not common enough. dBBoxDiagLen is the length
        /// of each measuring ray, so it has to reach across the wall being measured.
        /// </summary>
        public static double GetSheetMetalWallThickness(int body, double dBBoxDiagLen)
        {
            ArrayList arrBody = new ArrayList(1);
            arrBody.Add(body);
            double dVol = 0.0;
            double dArea = 0.0;
            GetMassProperties(arrBody, true, true, ref dVol, ref dArea);
            arrBody.Clear();
            arrBody = null;
            // Volume divided by half the surface area approximates thickness for a thin plate,
            // whose area lies mostly on its two large sides. Example: volume 200 and area 400 give
            // 200 / 200 = 1.0.
            double dCalArea = dArea / 2.0;
            double dCalcThickness = dVol / dCalArea;

            List<int> faceList = new List<int>();
            GetFaceList(body, ref faceList);

            Dictionary<int, double> faceThicknessList = new Dictionary<int, double>(faceList.Count);
            List<int> lateralFacesList = new List<int>();
            // Faces with inner loops are tested first. The lateral faces they report are dropped
            // from the pool, so they are never picked as candidates later.
            List<int> faceSelList = CollectInnerLoopFaces(faceList, dBBoxDiagLen, ref faceThicknessList, ref lateralFacesList);
            for (int iLoop = 0; iLoop < lateralFacesList.Count; ++iLoop)
            {
                if (faceList.Contains(lateralFacesList[iLoop]))
                {
                    faceList.Remove(lateralFacesList[iLoop]);
                }
            }

            // The target is fixed at up to ten faces from the pool after lateral faces are removed
            // but before already-chosen faces are taken out. Example: 25 faces give a limit of 10,
            // and 6 faces give 6.
            int iTestLimit = faceList.Count > 10 ? 10 : faceList.Count;

            // Chosen faces leave the pool so CollectLargerFaces cannot pick them a second time.
            for (int iSelected = 0; iSelected < faceSelList.Count; ++iSelected)
            {
                faceList.Remove(faceSelList[iSelected]);
            }

            // Only when the inner-loop faces fall short is the remaining pool ranked by size to
            // fill the gap.
            if (faceSelList.Count < iTestLimit)
            {
                CollectLargerFaces(faceList, dBBoxDiagLen, iTestLimit, ref faceSelList, ref faceThicknessList);
            }

            // The limit is lowered to the number actually chosen, so the 70 percent test in
            // CollectRecurringData is measured against real candidates.
            if (faceSelList.Count < iTestLimit)
            {
                iTestLimit = faceSelList.Count;
            }
            
            faceList.Clear();
            faceList = null;

            List<double> wallThick = new List<double>();

            for (int iLoop = 0; iLoop < faceSelList.Count; ++iLoop)
            {
                int l_iSelectedEntity = faceSelList[iLoop];
                double[] pointOnFace = new double[3];
                FaceGetPoint(l_iSelectedEntity, pointOnFace);
                double[] dSelectedPoint = new double[3];
                double[] dAxialNextPoint = new double[3];
                double dWallThickness = 0.0;
                // Thickness measured during the parallel-normal test is reused from the cache
                // instead of casting a second ray; otherwise a failed measurement leaves
                // dWallThickness at 0.0.
                if (faceThicknessList.ContainsKey(l_iSelectedEntity))
                {
                    dWallThickness = faceThicknessList[l_iSelectedEntity];
                }
                else
                {
                    GetWallThickness(l_iSelectedEntity, pointOnFace, dBBoxDiagLen, ref dWallThickness, ref dSelectedPoint, ref dAxialNextPoint);
                }
                dSelectedPoint = null;
                dAxialNextPoint = null;
                pointOnFace = null;
                // The volume-based estimate serves as a plausibility check. A measurement is kept
                // only when positive and when both MathUtility comparisons against dCalcThickness
                // succeed, LE_M being given dCalcThickness itself as its tolerance.
                if (dWallThickness > 0 && MathUtility.GE_M(dWallThickness, dCalcThickness, 0.0) && MathUtility.LE_M(dWallThickness, dCalcThickness, dCalcThickness))
                {
                    wallThick.Add(dWallThickness);
                }
            }

            faceThicknessList.Clear();
            faceThicknessList = null;
            faceSelList.Clear();
            faceSelList = null;

            double dValue = -1.0;
            try
            {
                // An empty wallThick list makes CollectRecurringData throw when it reads the first
                // element, and any exception falls back to the plain mean, which is -1.0 for no
                // measurements. Example of the mean: 1.0, 1.2 and 1.1 give 1.1.
                dValue = CollectRecurringData(wallThick, iTestLimit);
            }
            catch
            {
                double totalThick = 0.0;
                for (int iLoop = 0; iLoop < wallThick.Count; ++iLoop)
                {
                    totalThick += wallThick[iLoop];
                }
                dValue = wallThick.Count > 0 ? totalThick / wallThick.Count : -1.0;
            }

            wallThick.Clear();
            wallThick = null;
            return dValue;
        }

        /// <summary>
        /// Groups measurements that MathUtility.EQ_M treats as equal within 0.00004, counting each
        /// group under the first value that opened it. Returns that group's key when its count
        /// reaches 70 percent of the test limit, otherwise -1.0. The list must not be empty, since
        /// its first element seeds the groups.
        /// </summary>
        private static double CollectRecurringData(List<double> wallThick, int iTestLimit)
        {
            double dFinalValue = -1.0;

            Dictionary<double, int> dicWallThickCount = new Dictionary<double, int>(wallThick.Count);

            dicWallThickCount.Add(wallThick[0], 1);

            for (int iOuterLoop = 1; iOuterLoop < wallThick.Count; ++iOuterLoop)
            {
                double refThick = wallThick[iOuterLoop];
                double finalKey = 0.0;
                Dictionary<double, int>.KeyCollection thickKeys = dicWallThickCount.Keys;
                bool iFlag = false;
                // Each new value joins the first existing key it matches, so grouping depends on
                // input order; a value near two keys counts toward the one enumerated first.
                foreach (double key in thickKeys)
                {
                    if (MathUtility.EQ_M(refThick, key, 0.00004))
                    {
                        finalKey = key;
                        iFlag = true;
                        break;
                    }
                }

                if (iFlag)
                {
                    int iOldCount = dicWallThickCount[finalKey];
                    dicWallThickCount[finalKey] = iOldCount + 1;
                }
                else
                {
                    dicWallThickCount.Add(refThick, 1);
                }
            }

            int iLarger = 0;
            double dRefThick = -1.0;
            // The strict comparison keeps the first group seen with the highest count, so on a tie
            // the group enumerated first wins.
            foreach(KeyValuePair<double, int> wallThickCount in dicWallThickCount)
            {
                if(iLarger < wallThickCount.Value)
                {
                    dRefThick = wallThickCount.Key;
                    iLarger = wallThickCount.Value;
                }
            }

            // The limit cannot exceed the number of measurements actually kept.
            if (wallThick.Count < iTestLimit)
            {
                iTestLimit = wallThick.Count;
            }

            // Integer arithmetic truncates the threshold. Example: limit 10 needs 7 matches, limit
            // 3 needs 2 (210 / 100), and limit 1 needs 0, so any group passes.
            int iFinalSelectedCount = (iTestLimit * 70) / 100;

            if (iLarger >= iFinalSelectedCount)
            {
                dFinalValue = dRefThick;
            }

            dicWallThickCount.Clear();
            dicWallThickCount = null;
            return dFinalValue;
        }

        /// <summary>
        /// Adds faces from faceList to faceSelList in order of decreasing size until faceSelList
        /// holds iTestLimit faces. Only faces that pass IsParallelNormalAvailable are added, and
        /// that test also records each measured thickness in faceThicknessList.
        /// </summary>
        private static void CollectLargerFaces(List<int> faceList, double dBBoxDiagLen, int iTestLimit, ref List<int> faceSelList, ref Dictionary<int, double> faceThicknessList)
        {
            if (faceSelList.Count >= iTestLimit)
            {
                return;
            }

            Dictionary<int, double> faceAreaList = new Dictionary<int, double>(faceList.Count);
            List<double> arrFaceArea = new List<double>(faceList.Count);

            for (int iFaceLoop = 0; iFaceLoop < faceList.Count; ++iFaceLoop)
            {
                ArrayList arrTopol = new ArrayList(1);
                arrTopol.Add(faceList[iFaceLoop]);

                double dVolume = 0.0;
                double dArea = 0.0;

                // Only periphery is requested here, and each face is ranked by the second output
                // of GetMassProperties.
                GetMassProperties(arrTopol, true, false, ref dVolume, ref dArea);
                faceAreaList.Add(faceList[iFaceLoop], dArea);
                arrFaceArea.Add(dArea);
                arrTopol.Clear();
                arrTopol = null;
            }

            // Sorting and then reversing gives sizes largest first.
            arrFaceArea.Sort();
            arrFaceArea.Reverse();
            List<int> arrSelectedFaces = new List<int>();
            for (int iFaceLoop = 0; iFaceLoop < arrFaceArea.Count; ++iFaceLoop)
            {
                int dStoreValue = 0;
                // Each sorted size is mapped back to the first face with exactly that size that
                // has not been mapped yet, so equal sizes pick distinct faces. Example: sizes 8, 5
                // and 5 for faces A, B and C map to A, then B, then C.
                for (int iLoop = 0; iLoop < faceList.Count; ++iLoop)
                {
                    dStoreValue = faceList[iLoop];
                    if (arrSelectedFaces.Contains(dStoreValue))
                    {
                        continue;
                    }
                    if (faceAreaList.ContainsKey(dStoreValue))
                    {
                        double dFaceArea = faceAreaList[dStoreValue];
                        if (arrFaceArea[iFaceLoop] == dFaceArea)
                        {
                            arrSelectedFaces.Add(dStoreValue);
                            break;
                        }
                    }
                }

                // A face that fails the parallel test stays marked as mapped, so it is not tried
                // again under a later equal size.
                if (dStoreValue != 0 && IsParallelNormalAvailable(dStoreValue, dBBoxDiagLen, ref faceThicknessList))
                {
                    faceSelList.Add(dStoreValue);
                }
              
                // Stops as soon as the target is reached, so smaller faces never get the ray test.
                if (faceSelList.Count >= iTestLimit)
                {
                    break;
                }
            }

            faceAreaList.Clear();
            faceAreaList = null;
            arrFaceArea.Clear();
            arrFaceArea = null;
            arrSelectedFaces.Clear();
            arrSelectedFaces = null;
        }

        /// <summary>
        /// Returns, in input order, the faces for which FaceGetInnerLoopFaces succeeds and
        /// IsParallelNormalAvailable holds. Lateral faces are appended to lateralFacesList for
        /// every face where FaceGetInnerLoopFaces succeeds, whether or not the parallel test
        /// passed. faceList[0] is read first, so the list must not be empty.
        /// </summary>
        private static List<int> CollectInnerLoopFaces(List<int> faceList, double dBBoxDiagLen, ref Dictionary<int, double> faceThicknessList, ref List<int> lateralFacesList)
        {
            List<int> faceSelList = new List<int>();
            int iBody = GetParentBody(faceList[0]);

            //Test using internal loop 
            for (int iLoop = 0; iLoop < faceList.Count; ++iLoop)
            {
                int iFace = faceList[iLoop];
                List<int> lateralFaces = new List<int>();
                if(FaceGetInnerLoopFaces(iFace, ref lateralFaces))
                {
                    // The thickness cache is filled as a side effect of this test, which lets the
                    // caller skip a second ray later.
                    if (IsParallelNormalAvailable(iFace, dBBoxDiagLen, ref faceThicknessList))
                    {
                        faceSelList.Add(iFace);
                    }

                    if (lateralFaces.Count > 0)
                    {
                        lateralFacesList.AddRange(lateralFaces);
                    }
                }
            }

            return faceSelList;
        }

        /// <summary>
        /// Measures the wall at a point on fcId, finds the face at the far end of the measuring
        /// ray, and reports whether the two faces' normals there are parallel according to
        /// Vector.IsParallel. Returns false when the measurement fails. On success the thickness is
        /// cached under fcId, keeping any entry already present.
        /// </summary>
        private static unsafe bool IsParallelNormalAvailable(int fcId, double dBBoxDiagLen, ref Dictionary<int, double> faceThicknessList)
        {
            int body = GetParentBody(fcId);
            double[] pos = new double[3];
            FaceGetPoint(fcId, pos);

            double[] dSelectedPoint = new double[3];
            double[] dAxialNextPoint = new double[3];
            double wallThick = 0.0;

            if (!GetWallThickness(fcId, pos, dBBoxDiagLen, ref wallThick, ref dSelectedPoint, ref dAxialNextPoint))
            {
                return false;
            }

            if (!faceThicknessList.ContainsKey(fcId))
            {
                faceThicknessList.Add(fcId, wallThick);
            }
            POINT_sf_t pt_pos = new POINT_sf_t();
            pt_pos.position.coord[0] = dAxialNextPoint[0];
            pt_pos.position.coord[1] = dAxialNextPoint[1];
            pt_pos.position.coord[2] = dAxialNextPoint[2];
            POINT_t pos_id;

            // A kernel point at the ray's exit position lets range_geom find the body entity
            // nearest to it, with tolerance 1e-6.
            POINT.create(&pt_pos, &pos_id);

            TOPOL.range_geom_o_t geom_options = new TOPOL.range_geom_o_t(true);
            geom_options.tolerance = 1e-6;

            range_result_t result;

            range_2_r_t rslt_2;

            TOPOL.range_geom((TOPOL_t)body, (GEOM_t)pos_id, 
                            &geom_options, &result, &rslt_2);

            int oppFace = 0;

            // The first face among the entity and the sub-entity at either end of the range
            // result, checked in this order, is taken as the opposite face; if none is a face,
            // oppFace stays 0.
            if (IsFace(rslt_2.endsI0.entity.Value))
            {
                oppFace = rslt_2.endsI0.entity.Value;
            }
            else if (IsFace(rslt_2.endsI0.sub_entity.Value))
            {
                oppFace = rslt_2.endsI0.sub_entity.Value;
            }

            else if (IsFace(rslt_2.endsI1.entity.Value))
            {
                oppFace = rslt_2.endsI1.entity.Value;
            }
            else if (IsFace(rslt_2.endsI1.sub_entity.Value))
            {
                oppFace = rslt_2.endsI1.sub_entity.Value;
            }

            double[] organNorm = new double[3];
            double[] normPoint = new double[3];

            if (fcId != 0)
            {
                FaceGetNormalAt(fcId, pos, normPoint);
            }

            // The opposite face's normal is taken at the exit point and the selected face's normal
            // at the start point, so each is evaluated where the ray touches that face.
            if (oppFace != 0)
            {
                FaceGetNormalAt(oppFace, dAxialNextPoint, organNorm);
            }

            pos = null;
            if (Vector.IsParallel(normPoint, organNorm))
            {
                organNorm = null;
                normPoint = null;
                dSelectedPoint = null;
                dAxialNextPoint = null;
                return true;
            }

            dSelectedPoint = null;
            dAxialNextPoint = null;
            organNorm = null;
            normPoint = null;
            return false;
        }

        /// <summary>
        /// Measures material thickness at pointOnFace by casting a segment from that point along
        /// the reversed face normal and intersecting it with the face's parent body. On success
        /// dDistance1 receives the length of the intersection piece that starts within 0.001 of
        /// pointOnFace. dSelectedPoint gets that piece's end at the face and dAxialNextPoint its
        /// other end; both ref arrays are replaced by new arrays rather than filled.
        /// </summary>
        public static unsafe bool GetWallThickness(int l_iSelectedEntity, double[] pointOnFace, double dBBoxDiagLen,
            ref double dDistance1, ref double[] dSelectedPoint, ref double[] dAxialNextPoint)
        {
            int l_iMarkPos = 0;

            // Kernel entities made below, such as the line, the wire body and the intersection
            // results, are discarded by the rollback to this mark before the final return.
            CreatePMark(ref l_iMarkPos);

            bool iFlag = false;

            AXIS1_sf_t ptAxis1 = new AXIS1_sf_t();

            ptAxis1.location.coord[0] = pointOnFace[0];
            ptAxis1.location.coord[1] = pointOnFace[1];
            ptAxis1.location.coord[2] = pointOnFace[2];

            double[] normPoint = new double[3];
            bool bStatus;

            bStatus = FaceGetNormalAt(l_iSelectedEntity, pointOnFace, normPoint);

            if (bStatus == false)
            {
                return false;
            }

            // Reversing the normal points the ray away from the face's normal side. Example: a
            // point on the top of a 2.0-thick plate with normal (0,0,1) is cast toward (0,0,-1)
            // and meets the bottom 2.0 away.
            ptAxis1.axis.coord[0] = normPoint[0] * -1;
            ptAxis1.axis.coord[1] = normPoint[1] * -1;
            ptAxis1.axis.coord[2] = normPoint[2] * -1;
            int iBody = GetParentBody(l_iSelectedEntity);
            LINE_t resultLine;
            LINE_sf_t l_LineData = new LINE_sf_t();
            l_LineData.basis_set = ptAxis1;
            LINE.create(&l_LineData, &resultLine);

            INTERVAL_t itv1;

            itv1 = new INTERVAL_t();
            itv1.value[0] = 0.0;
            // The segment starts at pointOnFace, at parameter 0, and extends to parameter
            // dBBoxDiagLen along the line.
            itv1.value[1] = dBBoxDiagLen;

            BODY_t resultBody;

            CURVE.make_wire_body((CURVE_t)resultLine, itv1, &resultBody);
            BODY_t[] Tools = new BODY_t[1];
            Tools[0] = (BODY_t)iBody;
            int nBodies = 0;

            BODY_t* o_bodies = null;

            // Intersecting the wire with the body leaves the parts of the segment that lie inside
            // the material, possibly as several bodies and edges when the ray crosses more than
            // one wall.
            BODY.intersect_bodies(resultBody, 1,
                           Tools, &nBodies, &o_bodies);

            for (int i = 0; i < nBodies; i++)
            {
                int count = 0;
                EDGE_t* edges = null;

                BODY.ask_edges(o_bodies[i], &count, &edges);
                for (int j = 0; j < count; j++)
                {
                    double[] startEdgePoint = new double[3];
                    double[] endEdgePoint = new double[3];

                    EdgeGetStartPoint((ENTITY_t)(edges[j]), ref startEdgePoint);
                    EdgeGetEndPoint((ENTITY_t)(edges[j]), ref endEdgePoint);

                    double dDist = Vector.Distance(pointOnFace, startEdgePoint);

                    // Only the piece touching the starting point counts, within 0.001; its length
                    // is the thickness and the first match ends both loops. Pieces further along
                    // the ray, past a gap, are ignored.
                    if (dDist - 0.0 <= 0.001)
                    {
                        dSelectedPoint = startEdgePoint;
                        dAxialNextPoint = endEdgePoint;
                        dDistance1 = Vector.Distance(startEdgePoint, endEdgePoint);
                        
                        iFlag = true;
                    }
                    else
                    {
                        dDist = Vector.Distance(pointOnFace, endEdgePoint);
                        if (dDist - 0.0 <= 0.001)
                        {
                            dSelectedPoint = endEdgePoint;
                            dAxialNextPoint = startEdgePoint;
                            dDistance1 = Vector.Distance(startEdgePoint, endEdgePoint);
                            iFlag = true;
                        }
                    }
                    startEdgePoint = null;
                    endEdgePoint = null;
                    if (iFlag)
                    {
                        break;
                    }
                }
                // Each edge array returned by ask_edges is freed after its scan.
                MEMORY.free(edges);
                if (iFlag)
                {
                    break;
                }
            }

            normPoint = null;
            GotoPmark(l_iMarkPos);
            DeletePMark(l_iMarkPos);
            if (iFlag)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the bounding-box diagonal of tag divided by 1.9, a float literal promoted to
        /// double. Example: a box from (0,0,0) to (2,2,2) has diagonal sqrt(12), about 3.464,
        /// giving about 1.823.
        /// </summary>
        public static double FindSphereRadius(int tag)
        {
            unsafe
            {
                BOX_t Sphere_BBox;
                TOPOL.find_box((TOPOL_t)tag, &Sphere_BBox);

                // Box diagonal = sqrt ((Right-bottom x * Right-bottom x) + (Right-top y * Right-top y) + (Right-rear z * Right-rear z))
                VECTOR_t Diagonal_Vect = new VECTOR_t();
                // Minimum minus maximum on each axis gives negative components, which squaring
                // makes irrelevant.
                Diagonal_Vect.coord[0] = Sphere_BBox.coord[0] - Sphere_BBox.coord[3];
                Diagonal_Vect.coord[1] = Sphere_BBox.coord[1] - Sphere_BBox.coord[4];
                Diagonal_Vect.coord[2] = Sphere_BBox.coord[2] - Sphere_BBox.coord[5];

                double Diag = 0.0;

                for (int i = 0; i < 3; i++)
                {
                    Diag = Diag + (Diagonal_Vect.coord[i] * Diagonal_Vect.coord[i]);
                }

                Diag = Math.Sqrt(Diag);

                double SphereRadius = Diag / 1.9f;

                return SphereRadius;
            }
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="bodyid">The bodyid.</param>
        public static Box3D GetBoundingBox(int bodyid)
        {
            TOPOL_t topolentity = new TOPOL_t(bodyid);
            Box3D box = new Box3D();
            {
                box = GetEntityBoundingBox(topolentity);
                // Any maximum of 10000.0 or more is reported as 0.0 on that axis, while minimums
                // stay as the kernel gave them. Example: xmax 12000 becomes 0.0 and xmin is
                // unchanged.
                if (box.xmax >= 10000.0)
                {
                    box.xmax = 0.0;
                }
                if (box.ymax >= 10000.0)
                {
                    box.ymax = 0.0;
                }
                if (box.zmax >= 10000.0)
                {
                    box.zmax = 0.0;
                }
            }

            return box;
        }
        #endregion

        /// <summary>
        /// Copies the kernel entity and returns the copy's tag through newPsTag.
        /// </summary>
        public static unsafe void CopyEntity(int oldPsTag, ref int newPsTag)
        {
            ENTITY_t newEntity;
            ENTITY.copy(new ENTITY_t(oldPsTag), &newEntity);
            newPsTag = newEntity.Value;
        }

        /// <summary>
        /// Maps a tag's kernel class to ENTITYTYPE, returning Invalid for tag 0 or for a tag the
        /// kernel does not report as an entity. Classes not listed, including Body and Part, keep
        /// the default PackagedPart, whereas GetEntityType(int) defaults to Invalid.
        /// </summary>
        public static unsafe ENTITYTYPE GetTopolType(int l_iPsTag)
        {
            if (l_iPsTag == 0)
            {
                // This should never happen, but just in case
                return ENTITYTYPE.Invalid;
            }

            LOGICAL_t res;
            ENTITY.@is(l_iPsTag, &res);
            if (res == LOGICAL_t.@false)
            {
                return ENTITYTYPE.Invalid;
            }

            CLASS_t l_Class;
            ENTITY.ask_class(new ENTITY_t(l_iPsTag), &l_Class);

            ENTITYTYPE l_type = ENTITYTYPE.PackagedPart;
            switch (l_Class)
            {
                case CLASS_t.Assembly:
                    l_type = ENTITYTYPE.AssemblyPart;
                    break;
                case CLASS_t.Edge:
                    l_type = ENTITYTYPE.Edge;
                    break;
                case CLASS_t.Face:
                    l_type = ENTITYTYPE.Face;
                    break;
                case CLASS_t.Part:
                    break;
                case CLASS_t.BodySelection:
                    l_type = ENTITYTYPE.Body;
                    break;
            }
            return l_type;
        }


        /// <summary>
        /// Writes a numeric code for the body type: 2 for solid, 3 for general, 4 for wire and 5
        /// for sheet. Other types leave entityType untouched. Because bodyType is seeded with
        /// SolidBody, a GetBodyType call that leaves it unchanged yields 2.
        /// </summary>
        public static void GetEntityType(int l_iPsTag, ref int entityType)
        {
            unsafe
            {
                BODY.type_t bodyType;
                bodyType = BODY.type_t.SolidBody;
                GetBodyType(new ENTITY_t(l_iPsTag), ref bodyType);
                switch (bodyType)
                {
                    case BODY.type_t.SolidBody:
                        entityType = 2;
                        break;
                    case BODY.type_t.GeneralBody:
                        entityType = 3;
                        break;
                    case BODY.type_t.WireBody:
                        entityType = 4;
                        break;
                    case BODY.type_t.SheetBody:
                        entityType = 5;
                        break;
                }
            }
        }

        /// <summary>
        /// Classifies a tag by kernel class and looks one level deeper for bodies. Solid and
        /// general bodies, and bodies whose type query fails, map to PackagedPart; wire bodies map
        /// to Body and sheet bodies to Edge. Part, Vertex and unlisted classes give Invalid, as do
        /// tag 0 and tags that are not entities.
        /// </summary>
        public static unsafe ENTITYTYPE GetEntityType(int l_iPsTag)
        {
            if (l_iPsTag == 0)
            {
                // This should never happen, but just in case
                return ENTITYTYPE.Invalid;
            }

            LOGICAL_t res;
            ENTITY.@is(l_iPsTag, &res);
            if (res == LOGICAL_t.@false)
            {
                return ENTITYTYPE.Invalid;
            }

            CLASS_t l_Class;
            ENTITY.ask_class(new ENTITY_t(l_iPsTag), &l_Class);

            ENTITYTYPE l_type = ENTITYTYPE.Invalid;
            switch (l_Class)
            {
                case CLASS_t.Body:
                    {
                        BODY.type_t bodyType;
                        ERROR.code_t ret;
                        bodyType = BODY.type_t.GeneralBody;
                        ret = BODY.ask_type(new BODY_t(l_iPsTag), &bodyType);
                        if (ret != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            l_type = ENTITYTYPE.PackagedPart;
                            break;
                        }
                        switch (bodyType)
                        {
                            case BODY.type_t.SolidBody:
                                l_type = ENTITYTYPE.PackagedPart;
                                break;
                            case BODY.type_t.GeneralBody:
                                l_type = ENTITYTYPE.PackagedPart;
                                break;
                            case BODY.type_t.WireBody:
                                l_type = ENTITYTYPE.Body;
                                break;
                            case BODY.type_t.SheetBody:
                                l_type = ENTITYTYPE.Edge;
                                break;
                        }
                    }
                    break;
                case CLASS_t.Assembly:
                    l_type = ENTITYTYPE.AssemblyPart;
                    break;
                case CLASS_t.Edge:
                    l_type = ENTITYTYPE.Edge;
                    break;
                case CLASS_t.Face:
                    l_type = ENTITYTYPE.Face;
                    break;
                case CLASS_t.BodySelection:
                    l_type = ENTITYTYPE.Body;
                    break;
                case CLASS_t.Part:
                    break;
                case CLASS_t.Vertex:
                    break;
            }

            return l_type;
        }
    }
}
