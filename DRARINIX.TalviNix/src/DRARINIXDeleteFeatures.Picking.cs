/*
 * Handles picking for a panel that deletes fillets, holes or faces, and keeps the graphics display
 * in step after an operation. The header label's text picks the mode: "Fillets", "Holes" or
 * "Faces". PickedEntityValidate drops picked entities that are not suitable faces for that mode.
 * PickedEntity then sends the first remaining pick to a mode handler, which finds related faces,
 * adds them to the document selection and a list view, and enables or disables the buttons.
 * Initialize must run first: it fills m_BodyEntityNodeMap (original body id to tree node), which
 * DeleteGlEntyList and ReRenderDisplay use to find the bodies touched by new, changed or deleted
 * entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Windows.Input;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.LorlaLio;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;
using UnifiedInterop;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    #region interface implementation

    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        #region Private methods.

        /// <summary>
        /// Marks the body and file tree nodes owning each new or changed entity as modified. Only
        /// nodes flagged because of new entities are recorded in m_FlaggedBodyNodes and
        /// m_FlaggedFileNodes. Entities whose parent body is not in m_BodyEntityNodeMap, or calls
        /// made before the map exists, are skipped.
        /// </summary>
        private void DeleteGlEntyList()
        {
            // Cleared first so the lists hold only the nodes flagged by this call.
            m_FlaggedBodyNodes.Clear();
            m_FlaggedFileNodes.Clear();
            for (int i = 0; i < m_NewEnty.Count; i++)
            {
                int iBody = PsUtility.GetParentBody((int)m_NewEnty[i]);
                if (m_BodyEntityNodeMap != null && m_BodyEntityNodeMap.ContainsKey(iBody))
                {
                    EntityItemNode entityNode = m_BodyEntityNodeMap[iBody];
                    // The ISMODIFIED guard records a body only once per call, even when several of
                    // its entities are new. A body already modified before the call is not
                    // recorded at all.
                    if (!entityNode.OriginalDataObject.ISMODIFIED)
                    {
                        entityNode.OriginalDataObject.ISMODIFIED = true;
                        m_FlaggedBodyNodes.Add(entityNode);
                        // The parent file node is flagged and recorded only when it has a data
                        // object that is not yet modified, so each file appears at most once in
                        // m_FlaggedFileNodes.
                        if ((entityNode.Parent != null) && (entityNode.Parent as FileItemNode).OriginalDataObject != null &&
                            (entityNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED == false)
                        {
                            (entityNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED = true;
                            m_FlaggedFileNodes.Add(entityNode.Parent as FileItemNode);
                        }
                    }
                }
            }
            // Changed entities set the same flags on body and file nodes, but they are not added
            // to either flagged list.
            for (int i = 0; i < m_ChangedEnty.Count; i++)
            {
                int iBody = PsUtility.GetParentBody((int)m_ChangedEnty[i]);
                if (m_BodyEntityNodeMap != null && m_BodyEntityNodeMap.ContainsKey(iBody))
                {
                    EntityItemNode entityNode = m_BodyEntityNodeMap[iBody];
                    if (!entityNode.OriginalDataObject.ISMODIFIED)
                    {
                        entityNode.OriginalDataObject.ISMODIFIED = true;
                        if ((entityNode.Parent != null) && (entityNode.Parent as FileItemNode).OriginalDataObject != null &&
                            (entityNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED == false)
                            (entityNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED = true;
                    }
                }
            }
        }

        /// <summary>
        /// Retessellates only the bodies affected by the last operation. When CurntOper is false it
        /// gathers new and changed entities; when true it gathers deleted and changed ones. Only
        /// faces and edges are kept, each is mapped to its owning body node, and the distinct nodes
        /// are retessellated before the GL data is regenerated.
        /// </summary>
        private void ReRenderDisplay(bool CurntOper)
        {
            // Despite its name, this list holds face and edge entity ids, not body ids. They are
            // turned into bodies below.
            ArrayList bodyList = new ArrayList();
            if (!CurntOper)
            {
                for (int i = 0; i < m_NewEnty.Count; i++)
                {
                    ENTITYTYPE entType = PsUtility.GetTopolType((int)m_NewEnty[i]);
                    if (entType == ENTITYTYPE.enFace || entType == ENTITYTYPE.enEdge)
                    {
                        bodyList.Add(m_NewEnty[i]);
                    }
                }
                for (int i = 0; i < m_ChangedEnty.Count; i++)
                {
                    ENTITYTYPE entType = PsUtility.GetTopolType((int)m_ChangedEnty[i]);
                    if (entType == ENTITYTYPE.enFace || entType == ENTITYTYPE.enEdge)
                    {
                        bodyList.Add(m_ChangedEnty[i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_DeletedEnty.Count; i++)
                {
                    ENTITYTYPE entType = PsUtility.GetTopolType((int)m_DeletedEnty[i]);
                    if (entType == ENTITYTYPE.enFace || entType == ENTITYTYPE.enEdge)
                    {
                        bodyList.Add(m_DeletedEnty[i]);
                    }
                }
                for (int i = 0; i < m_ChangedEnty.Count; i++)
                {
                    ENTITYTYPE entType = PsUtility.GetTopolType((int)m_ChangedEnty[i]);
                    if (entType == ENTITYTYPE.enFace || entType == ENTITYTYPE.enEdge)
                    {
                        bodyList.Add(m_ChangedEnty[i]);
                    }
                }
            }
            // The rendering context is made current before any tessellation or GL regeneration.
            // This happens even when nothing below ends up being redrawn.
            CADDocument.DisplayControl.MakeRenderingContextCurrent();
            List<EntityItemNode> BodyNodeList = new List<EntityItemNode>();
            if (bodyList.Count > 0)
            {
                for (int i = 0; i < bodyList.Count; i++)
                {
                    int iBody = PsUtility.GetParentBody((int)bodyList[i]);
                    if (m_BodyEntityNodeMap != null && m_BodyEntityNodeMap.ContainsKey(iBody))
                    {
                        EntityItemNode entityNode = m_BodyEntityNodeMap[iBody];
                        // Removes duplicates. For example, three picked faces on the same body
                        // give one node, so that body is tessellated once. List.Contains is a
                        // linear scan.
                        if (!BodyNodeList.Contains(entityNode))
                            BodyNodeList.Add(entityNode);
                    }
                }
            }
            bodyList.Clear();
            // When no affected body is found in the map, no tessellation or regeneration happens.
            if (BodyNodeList.Count > 0)
            {
                DRARINIXNodeGLTools.TessellateDocument(BodyNodeList, null);
                // After the affected bodies are tessellated, GL data is regenerated for faces,
                // then edges, then bodies.
                CADDocument.RegenerateGL(ENTITYTYPE.enFace);
                CADDocument.RegenerateGL(ENTITYTYPE.enEdge);
                CADDocument.RegenerateGL(ENTITYTYPE.enBody);
            }
        }


        #endregion

        #region membership functions

        # region IFeatureUI implementation Members

        /// <summary>
        /// Return sub toolbar string
        /// </summary>
        public String GetSubToolbar()
        {
            return "Delete Features SubToolbar";
        }


        /// <summary>
        /// Return display title
        /// </summary>
        public String GetDisplayTitle()
        {
            return ("Delete Faces");
        }

        /// <summary>
        /// Return feature UI height
        /// </summary>
        public int GetFeatureUIHeight()
        {
            // The height depends on the active sub-option: 234 for fillets, 202 for holes,
            // otherwise 244. Fillets are checked first, so if both flags are true the fillet
            // height wins.
            if ((bool)FeatureSubOption["Delete Fillets"])
                return 234;
            else if ((bool)FeatureSubOption["Delete Holes"])
                return 202;
            else
                return 244;

        }

        /// <summary>
        /// ShowSubToolbar
        /// </summary>
        public bool ShowSubToolbar()
        {
            return(false);
        }

        /// <summary>
        /// Redraw subtollbar
        /// </summary>
        public void ReDraw()
        {

        }





        #endregion

        #region interfaceImpl

        /// <summary>
        /// Prepares the panel each time it opens. It sets the pick filter and stores the initial
        /// document state and multi-select setting. It resets the search combo boxes to their first
        /// entries, sets up both numeric editors to the document precision, builds the body-to-node
        /// map and computes a tessellation sphere radius from the combined bounding box of all
        /// bodies.
        /// </summary>
        public void Initialize()
        {
            Dock = DockStyle.Fill;

            SetPickFilter(0);

            // The document state and multi-select setting are only stored here. No code in this
            // method reads them back.
            m_nInitialDocState = (int)(CADDocument.DocumentState);
            m_nDefaultDocMultiSelState = CADDocument.DisplayControl.AllowMultiSelect;

            drarinixSearchFilletOptionComboBox.SelectedIndex = 0;
            drarinixSearchHoleOptionComboBox.SelectedIndex = 0;
            drarinixSearchHoleTypeComboBox.SelectedIndex = 0;
            drarinixFilletNumericSpinControl.Enabled = false;

            // Builds an input mask with five integer digit placeholders and one decimal
            // placeholder per precision place. For example, precision 3 gives "nnnnn.nnn".
            int Precesion = CADDocument.GetDocumentPrecession();
            String strMask = "nnnnn.";
            for (int i = 0; i < Precesion; i++)
            {
                strMask += "n";
            }
            drarinixFilletNumericSpinControl.ultraNumericEditor1.NumericType = NumericType.Double;
            drarinixFilletNumericSpinControl.ultraNumericEditor1.MaskInput = strMask;
            // Both editors use the same mask and a minimum of 0, so fillet and hole sizes cannot
            // be entered as negative values.
            drarinixFilletNumericSpinControl.ultraNumericEditor1.MinValue = 0;
            drarinixFilletNumericSpinControl.ultraNumericEditor1.ValueChanged += new EventHandler(this.drarinixFilletNumericSpinControl_ValueChanged);

            drarinixHoleNumericSpinControl.ultraNumericEditor1.NumericType = NumericType.Double;
            drarinixHoleNumericSpinControl.ultraNumericEditor1.MaskInput = strMask;
            drarinixHoleNumericSpinControl.ultraNumericEditor1.MinValue = 0;
            drarinixHoleNumericSpinControl.ultraNumericEditor1.ValueChanged += new EventHandler(this.drarinixHoleNumericSpinControl_ValueChanged);

            // Called on the type rather than an instance, so the precision applies through the
            // class and not just to these two controls.
            DRARINIXNumericSpinControl.SetPrecession(Precesion);

            this.SetUnitLinear();

            List<NODETYPE> SearchTypes = new List<NODETYPE>(1);
            SearchTypes.Add(NODETYPE.BODYNODE);

            Dictionary<DRARINIXTreeNode, NODETYPE> BodyNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();

            (CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode).GetNodesOfTypes(SearchTypes, true, ref BodyNodes);

            SearchTypes.Clear();

            m_BodyEntityNodeMap = new Dictionary<int, EntityItemNode>(BodyNodes.Count);

            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = BodyNodes.GetEnumerator();

            while (enumerator.MoveNext())
            {
                EntityItemNode bodyNode = enumerator.Current.Key as EntityItemNode;
                // Only solid bodies are mapped, keyed by their original body id. Dictionary.Add
                // throws ArgumentException if two solid nodes report the same original body.
                if (bodyNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
                {
                    m_BodyEntityNodeMap.Add(bodyNode.GetOriginalBody(), bodyNode);
                }
            }
            BodyNodes.Clear();

            // The fillet and hole highlight buttons start enabled. The pick handlers later switch
            // them depending on the selection mode.
            drarinixFilletHighlightButton.Enabled = true;
            drarinixHoleHighlightButton.Enabled = true;
            drarinixFilletHighlightButton.Enabled = true;
            drarinixHoleHighlightButton.Enabled = true;

            // The overall box starts in its initialized state, and each solid body's bounding box
            // is merged into it.
            Box3D overAllBox = new Box3D();
            overAllBox.Initialize();

            foreach (var itd in m_BodyEntityNodeMap.Values)
            {
                Box3D currentBox = PsUtility.GetBoundingBox(itd.GetOriginalBody());
                overAllBox = Box3D.Add(overAllBox, currentBox);
            }

            // Each min minus max difference is negative, but it is squared below, so the sign does
            // not matter.
            double xRadius = overAllBox.xmin - overAllBox.xmax;
            double yRadius = overAllBox.ymin - overAllBox.ymax;
            double zRadius = overAllBox.zmin - overAllBox.zmax;

            this.m_dTessSphereRadius = 0.0;

            // The radius is half the box diagonal. For example, a box spanning 4 by 3 by 0 gives
            // sqrt(16+9+0) = 5, so the radius is 2.5.
            this.m_dTessSphereRadius = (Math.Sqrt(xRadius * xRadius + yRadius * yRadius + zRadius * zRadius)) * 0.50;
        }

        /// <summary>
        /// Getter-pickProperty : DRARINIX.EnSuiteUIUtility.OnPickSelected
        /// </summary>
        /// <returns> [DRARINIX.EnSuiteUIUtility.OnPickSelected]. </returns>
        public DRARINIX.EnSuiteUIUtility.OnPickSelected pickProperty
        {
            get
            {
                // Each read of this property creates a new delegate that wraps PickedEntity.
                return new DRARINIX.EnSuiteUIUtility.OnPickSelected(PickedEntity);
            }

        }

        /// <summary>
        /// Fillet mode acts only when the face control has focus and the pick is a fillet face. In
        /// "equal to selected" search, the fillet radius is converted to display units, shown
        /// rounded in the spin control and the face is selected; a zero radius is ignored. In
        /// SELECTED fillet mode, the face is added to the list view once.
        /// </summary>
        private void ProcessEntityForFilletsFeature(Pair SelectedEnty)
        {
            int faceId = (int)SelectedEnty.First;
            if ((m_CntlFocusInfo == FocusInfo.FaceCntl) && PsUtility.isFilletFace(faceId))
            {
                if ((drarinixSearchFilletOptionComboBox.Enabled) && (drarinixSearchFilletOptionComboBox.SelectedIndex == (int)FEATURE_SEARCH_OPTION.EqualToSelected))
                {
                    double radius = PsUtility.FilletFaceGetRadius(faceId) * CADDocument.GetDisplayConverFactor();
                    if (radius != 0.0)
                    {
                        drarinixFilletNumericSpinControl.Value = DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(radius, CADDocument.GetDocumentPrecession());
                        CADDocument.AddSelectedEntity(SelectedEnty);
                    }
                }
                // List items use the face id string as their key, so Exists(faceId) stops the same
                // face from being listed twice.
                if ((FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.SELECTED) && (!drarinixFilletselectionListView.Items.Exists(faceId.ToString())))
                {
                    UltraListViewItem item1 = new UltraListViewItem();
                    item1.Value = "FACE<" + (SelectedEnty.First)?.ToString() + ">";
                    item1.Tag = SelectedEnty;
                    item1.Key = SelectedEnty.First.ToString();
                    drarinixFilletselectionListView.Items.Add(item1);
                    // With chain select on, highlighting comes next and delete stays disabled.
                    // Without it, the listed faces can be deleted at once.
                    if (ChainselectCheckBox.Checked)
                    {
                        drarinixFilletHighlightButton.Enabled = true;
                        drarinixFilletDeleteBtn.Enabled = false;
                    }
                    else
                    {
                        drarinixFilletHighlightButton.Enabled = false;
                        drarinixFilletDeleteBtn.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Hole mode. SELECTED_FACE mode hands the pick to ProcessHolesInSelectedFace. Otherwise a
        /// hole face picked with face focus is grown to its hole face set, measured, and the chosen
        /// measure is shown in the spin control. The set is then selected and, in SELECTED mode,
        /// also listed.
        /// </summary>
        private void ProcessEnityForHoleFeature(Pair SelectedEnty)
        {
            int faceId = (int)SelectedEnty.First;
            if (drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.SELECTED_FACE)
            {
                ProcessHolesInSelectedFace(SelectedEnty);
                return;
            }
            if (PsUtility.isHoleFace((FACE_t)faceId) && (m_CntlFocusInfo == FocusInfo.FaceCntl))
            {
                List<int> HoleFaces = new List<int>();
                HoleFaces.Add(faceId);
                // In every mode except taper angle, the hole is grown to the neighbouring hole
                // faces along the picked face's axis. In taper-angle mode only the picked face is
                // measured.
                if (drarinixSearchHoleTypeComboBox.SelectedIndex != (int)HOLE_SEARCH_TYPE.WITH_TAPER_ANGLE)
                {
                    double[] axis = new double[3];
                    PsUtility.FaceGetAxisLocationAndRefDir(faceId, axis, false, null, false, null);
                    VECTOR_t axisDir = new VECTOR_t(axis);
                    PsUtility.GetAdjacentHoleFaces((FACE_t)faceId, axisDir, ref HoleFaces);
                    axis = null;
                }

                double conFact = CADDocument.GetDisplayConverFactor();
                double radius = 0.0;
                double depth = 0.0;
                double taperAngle = 0.0;
                double holeSize = 0.0;
                if (PsUtility.GetHoleDetail(HoleFaces, conFact, ref radius, ref depth, ref taperAngle))
                {
                    // The value shown depends on the search type. The diameter and selected modes
                    // both show the radius returned by GetHoleDetail.
                    switch (drarinixSearchHoleTypeComboBox.SelectedIndex)
                    {
                        case (int)HOLE_SEARCH_TYPE.WITH_DIAMETER:
                            holeSize = radius;
                            break;
                        case (int)HOLE_SEARCH_TYPE.WITH_DEPTH:
                            holeSize = depth;
                            break;
                        case (int)HOLE_SEARCH_TYPE.WITH_TAPER_ANGLE:
                            // In degree units the taper angle is multiplied by π/180. For example,
                            // 90 becomes about 1.5708.
                            if (drarinixHoleNumericSpinControl.AngularUnits == AngularUnits.Degrees)
                            {
                                taperAngle = (taperAngle * Math.PI) / 180;
                            }

                            holeSize = taperAngle;

                            break;
                        case (int)HOLE_SEARCH_TYPE.SELECTED:
                            holeSize = radius;

                            break;
                    }

                    // A zero measure clears the document selection and leaves the spin control
                    // unchanged. If GetHoleDetail returns false, this check is skipped, so the
                    // spin control shows a rounded 0 and the faces are still selected.
                    if (holeSize == 0.0)
                    {
                        CADDocument.ClearSelectedEntities();
                        return;
                    }
                }

                drarinixHoleNumericSpinControl.Value = (UnitConvert.GetRoundedValueAsString(holeSize, CADDocument.GetDocumentPrecession()));
                for (int i = 0; i < HoleFaces.Count; i++)
                {
                    // Each hole face is selected, paired with the body node that came with the
                    // original pick.
                    Pair Ids = new Pair(HoleFaces[i], SelectedEnty.Second);
                    CADDocument.AddSelectedEntity(Ids);

                }

                if (drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.SELECTED)
                {
                    // Faces listed earlier are selected again, so the selection keeps all
                    // accumulated holes together with the new one.
                    foreach (UltraListViewItem item in drarinixSelectedHolesListView.Items)
                    {
                        Pair pair1 = item.Tag as Pair;
                        CADDocument.AddSelectedEntity(pair1);
                    }
                    drarinixHoleDeleteBtn.Enabled = true;
                    drarinixHoleHighlightButton.Enabled = false;
                    AddSelectedFaceToListView(drarinixSelectedHolesListView, SelectedEnty, HoleFaces);
                    HoleFaces.Clear();
                }
            }

        }
        /// <summary>
        /// Finds holes in a picked face. If FaceHasHole reports holes, their faces are the
        /// candidates, and an empty result ends the call. If it reports none, the picked face
        /// itself is the only candidate when it is a hole face.
        /// </summary>
        private void ProcessHolesInSelectedFace(Pair SelectedEnty)
        {
            int candiated = (int)SelectedEnty.First;
            List<int> latFaces = new List<int>();
            if (PsUtility.FaceHasHole(candiated, true, ref latFaces))
            {
                if (latFaces.Count < 1)
                    return;
            }
            else
            {
                if (PsUtility.isHoleFace((FACE_t)candiated))
                    latFaces.Add(candiated);
            }
            if (latFaces.Count > 0)
            {
                SearchAndAddHoleFaces(SelectedEnty, latFaces);
            }
            latFaces.Clear();
        }
        /// <summary>
        /// Clears the current selection and highlight, reselects every face already listed, then
        /// adds each candidate's hole face set. Each non-empty set is stored in m_DetailResultList
        /// and listed, which also enables delete and disables highlight.
        /// </summary>
        private void SearchAndAddHoleFaces(Pair SelectedEnty, List<int> latFaces)
        {
            ClearSelectAndHighlightEnty();

            foreach (UltraListViewItem item in drarinixSelectedHolesListView.Items)
            {
                Pair pair1 = item.Tag as Pair;
                CADDocument.AddSelectedEntity(pair1);
            }

            for (int i = 0; i < latFaces.Count; i++)
            {
                List<int> holeFcSets = new List<int>();
                GetAdjacentHoleFaces(latFaces[i], ref holeFcSets);
                if (holeFcSets.Count > 0)
                {
                    m_DetailResultList.Add(holeFcSets);
                    drarinixHoleDeleteBtn.Enabled = true;
                    drarinixHoleHighlightButton.Enabled = false;

                    AddSelectedFaceToListView(drarinixSelectedHolesListView, SelectedEnty, holeFcSets);
                }
            }
        }

        /// <summary>
        /// Grows a hole face into the faces that share its axis. If none are found, the face stands
        /// alone. The set is appended to holeFcSets only when GetHoleDetail succeeds with a
        /// positive radius; otherwise holeFcSets is left unchanged.
        /// </summary>
        private void GetAdjacentHoleFaces(int holeFace, ref List<int> holeFcSets)
        {
            double[] axis = new double[3];
            PsUtility.FaceGetAxisLocationAndRefDir(holeFace, axis, false, null, false, null);
            VECTOR_t axisDir = new VECTOR_t(axis);
            List<int> facesets = new List<int>();
            PsUtility.GetAdjacentHoleFaces((FACE_t)holeFace, axisDir, ref facesets);
            axis = null;
            if (facesets.Count < 1)
                facesets.Add(holeFace);
            double conFact = CADDocument.GetDisplayConverFactor();
            double radius = 0.0;
            double height = 0.0;
            double angle = 0.0;
            if (PsUtility.GetHoleDetail(facesets, conFact, ref radius, ref height, ref angle) && (radius > 0.0))
                holeFcSets.AddRange(facesets);
        }

        /// <summary>
        /// Adds each face not yet in the list view, keyed by its id. Each gets a new Pair holding
        /// the face id and the body node from the original pick, and is selected in the document.
        /// Faces already listed are skipped entirely, including selection.
        /// </summary>
        private void AddSelectedFaceToListView(DRARINIXListView listView, Pair SelectedEnty, List<int> FaceList)
        {
            for (int i = 0; i < FaceList.Count; i++)
            {
                if (!listView.Items.Exists(FaceList[i].ToString()))
                {
                    Pair SelEnty = new Pair();
                    SelEnty.First = FaceList[i];
                    SelEnty.Second = SelectedEnty.Second;
                    UltraListViewItem item1 = new UltraListViewItem();
                    item1.Value = "FACE<" + (SelEnty.First)?.ToString() + ">";
                    item1.Tag = SelEnty;
                    item1.Key = FaceList[i].ToString();
                    listView.Items.Add(item1);
                    CADDocument.AddSelectedEntity(SelEnty);
                }
            }
        }

        /// <summary>
        /// Face mode. SELECTED_FACES_ONLY just lists the picked face. The other search types
        /// discard earlier results on every pick and rebuild them from candidate faces: the
        /// inner-loop faces for FEATURES_ON_SELECTED_FACE, or the picked face for
        /// AUTO_SELECT_FEATURE. Any other index leaves the candidate list empty.
        /// </summary>
        private void ProcessEnityForFaceFeature(Pair SelectedEnty)
        {
            if (delfeaturetypeComboBox.SelectedIndex == (int)FACE_FEATURE_SEARCH_TYPE.SELECTED_FACES_ONLY)
            {
                if (m_CntlFocusInfo == FocusInfo.FaceCntl)
                {
                    List<int> FaceList = new List<int>(1);
                    FaceList.Add((int)SelectedEnty.First);
                    AddSelectedFaceToListView(drarinixSearchFeatFaceDeleteListViw, SelectedEnty, FaceList);
                    FaceList.Clear();
                }
            }
            else
            {
                if (m_CntlFocusInfo == FocusInfo.FaceCntl)
                {
                    // The selection, both result lists and the list view are reset, so each pick
                    // replaces the previous search instead of adding to it.
                    ClearSelectAndHighlightEnty();
                    m_DetailResultList.Clear();
                    m_BlendResultList.Clear();
                    drarinixSearchFeatFaceDeleteListViw.Items.Clear();
                    List<int> candidateFaces = new List<int>();
                    if (delfeaturetypeComboBox.SelectedIndex == (int)FACE_FEATURE_SEARCH_TYPE.FEATURES_ON_SELECTED_FACE)
                    {
                        PsUtility.FaceGetInnerLoopFaces((int)SelectedEnty.First, ref candidateFaces);
                    }
                    else if (delfeaturetypeComboBox.SelectedIndex == (int)FACE_FEATURE_SEARCH_TYPE.AUTO_SELECT_FEATURE)
                    {
                        candidateFaces.Add((int)SelectedEnty.First);

                    }
                    foreach (int faceId in candidateFaces)
                    {
                        List<int> FaceList = new List<int>();
                        if (!drarinixSearchFeatFaceDeleteListViw.Items.Exists(faceId.ToString()))
                        {
                            // For a fillet candidate, feature face sets are looked up only in
                            // FEATURES_ON_SELECTED_FACE. If that finds nothing, or in auto-select,
                            // the tangent fillet chains from SearchAndHighLightFillets are used
                            // instead, and each chain is kept in m_BlendResultList.
                            if (PsUtility.isFilletFace(faceId))
                            {
                                List<int> SecondList = new List<int>();
                                SecondList.Add(faceId);
                                List<int> tempLst = new List<int>();
                                if (delfeaturetypeComboBox.SelectedIndex == (int)FACE_FEATURE_SEARCH_TYPE.FEATURES_ON_SELECTED_FACE)
                                {
                                    CCECADFeatureUtility.FindFeatureFacesets(faceId, ref tempLst);
                                }
                                if (tempLst.Count > 0)
                                {
                                    FaceList.AddRange(tempLst);
                                    m_DetailResultList.Add(tempLst);
                                }
                                else
                                {
                                    ArrayList allTangentFaces = new ArrayList();

                                    SearchAndHighLightFillets(SecondList, false, ref allTangentFaces);
                                    SecondList.Clear();

                                    if (allTangentFaces.Count != 0)
                                    {
                                        for (int i = 0; i < allTangentFaces.Count; i++)
                                        {
                                            FaceList.InsertRange(FaceList.Count, (List<int>)allTangentFaces[i]);
                                            m_BlendResultList.Add(allTangentFaces[i]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                List<int> AllFeatureFaces = new List<int>();

                                // A hole candidate's hole set is listed right away and stored in
                                // m_DetailResultList, even when it is empty.
                                if (PsUtility.isHoleFace((FACE_t)faceId))
                                {
                                    List<int> HoleFaceSets = new List<int>();
                                    GetAdjacentHoleFaces(faceId, ref HoleFaceSets);
                                    m_DetailResultList.Add(HoleFaceSets);
                                    AddSelectedFaceToListView(drarinixSearchFeatFaceDeleteListViw, SelectedEnty, HoleFaceSets);
                                }

                                CCECADFeatureUtility.FindFeatureFacesets(faceId, ref AllFeatureFaces);

                                // Feature faces already in the list view, such as the hole faces
                                // just added, are removed so the feature set records only new
                                // faces.
                                foreach (UltraListViewItem item in drarinixSearchFeatFaceDeleteListViw.Items)
                                {
                                    if (AllFeatureFaces.Contains(Convert.ToInt32(item.Key)))
                                        AllFeatureFaces.Remove(Convert.ToInt32(item.Key));
                                }
                                if (AllFeatureFaces.Count != 0)
                                {
                                    FaceList.AddRange(AllFeatureFaces);
                                    m_DetailResultList.Add(AllFeatureFaces);
                                }
                            }
                            AddSelectedFaceToListView(drarinixSearchFeatFaceDeleteListViw, SelectedEnty, FaceList);
                        }
                    }
                    candidateFaces.Clear();
                }
            }
            // Delete is enabled once anything is listed. Nothing here disables it when the list is
            // empty.
            if (drarinixSearchFeatFaceDeleteListViw.Items.Count > 0)
            {
                FaceDelete_DeleteBtn.Enabled = true;
            }

        }


        /// <summary>
        /// Ignores empty picks and handles only the first picked id, routing it by the header text.
        /// An unknown header does nothing. The method always returns false.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count == 0)
                return false;
            switch (DeleteFeaturesHeaderLabel.Text)
            {
                case "Fillets":
                    ProcessEntityForFilletsFeature(e.PsIDs[0] as Pair);
                    break;
                case "Holes":
                    ProcessEnityForHoleFeature(e.PsIDs[0] as Pair);
                    break;
                case "Faces":
                    ProcessEnityForFaceFeature(e.PsIDs[0] as Pair);
                    break;
            }
            return (false);
        }


        /// <summary>
        /// Getter-PickValidate : DRARINIX.EnSuiteUIUtility.OnPickValidate
        /// </summary>
        /// <returns> [DRARINIX.EnSuiteUIUtility.OnPickValidate]. </returns>
        public DRARINIX.EnSuiteUIUtility.OnPickValidate PickValidate
        {
            get
            {
                return new DRARINIX.EnSuiteUIUtility.OnPickValidate(PickedEntityValidate);
            }
        }

        /// <summary>
        /// Picked entity validate.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Filtering runs only while the face control has focus; otherwise the picked list is
            // left unchanged. A pick survives only if it carries an EntityItemNode and its id is a
            // face of that node, and then only if it passes the test for the current mode. Faces
            // mode keeps every face, and an unknown header drops them all.
            if (m_CntlFocusInfo != FocusInfo.FaceCntl)
                return;

            ArrayList newPickedents = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                Pair SelectedEnty = pickedents[i] as Pair;
                EntityItemNode bNode = SelectedEnty.Second as EntityItemNode;
                if (bNode != null)
                {
                    ENTITYTYPE entType = ENTITYTYPE.enUNKNOWN;
                    int entId = Convert.ToInt32(SelectedEnty.First);
                    bool rst = bNode.IsFaceEdgeVertex(entId, ref entType);
                    if (rst && (entType == ENTITYTYPE.enFace))
                    {
                        switch (DeleteFeaturesHeaderLabel.Text)
                        {
                            case "Fillets":
                                if (PsUtility.isFilletFace(entId))
                                    newPickedents.Add(pickedents[i]);
                                break;
                            case "Holes":
                                // In SELECTED_FACE hole mode, a face that contains a hole is kept,
                                // and break leaves the switch. Faces without holes still get the
                                // cone or cylinder hole-face test below.
                                if (drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.SELECTED_FACE)
                                {
                                    List<int> Faceids = null;
                                    if (PsUtility.FaceHasHole(entId, false, ref Faceids))
                                    {
                                        newPickedents.Add(pickedents[i]);
                                        break;
                                    }

                                }
                                if ((PsUtility.IsConeFace(entId) || PsUtility.IsCylindFace(entId)) && (PsUtility.isHoleFace((FACE_t)entId)))
                                    newPickedents.Add(pickedents[i]);
                                break;
                            case "Faces":
                                newPickedents.Add(pickedents[i]);
                                break;
                        }
                    }
                }
            }
            // The caller's list is refilled in place with the surviving picks, in their original
            // order.
            pickedents.Clear();
            pickedents.AddRange(newPickedents.Clone() as ArrayList);
            newPickedents.Clear();
        }
        #endregion
        #endregion

    }

    #endregion
}
