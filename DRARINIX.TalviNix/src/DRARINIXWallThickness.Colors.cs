/*
 * Drives the colour side of a wall-thickness analysis: it fills legend labels from discrete or
 * continuous colour ranges, rewrites per-face colours in the bodies' GL colour buffers, keeps the
 * list of picked faces or bodies, and runs the thickness computation body by body. Analysis
 * results land in WallThicknessMap, and the node-to-faces pairs recorded in MarkLastComputedValues
 * decide which faces ApplyColorDistribition colours and which faces ApplyColorToUnselectedBodies
 * paints plain grey. ProcessedBodies caches bodies that are already computed so that later runs
 * skip them. ResetThicknessAnalysis undoes the display side, meaning colours, notes, labels,
 * selection and list, but leaves WallThicknessMap and ProcessedBodies intact, so cached results
 * survive a reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UnifiedInterop;
using System.Runtime.InteropServices;
using DRARINIX.Drivers;
using DRARINIX.DraveTia;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CADDocuments;
using DRARINIX.CoreProfileDisplayUtility;
using Infragistics.Win.UltraWinListView;
using System.Web.UI;

namespace DRARINIX.TalviNix
{
    #region DRARINIXWallThickness class
    public partial class DRARINIXWallThickness : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region Private Methods
        /// <summary>
        /// Range values are held in internal units, so each one is multiplied by the display
        /// conversion factor, rounded to the document precision and suffixed with the unit string.
        /// For example, MINVal 0.002 with factor 1000 and precision 2 gives "2" followed by the
        /// unit, or "&lt;= 2" plus the unit when the min/max option is checked.
        /// </summary>
        private void SetColorLbltexts(bool isDiscrete)
        {
            double DisplayConverFactor = CADDocument.GetDisplayConverFactor();
            string currentDisplayUnits = CADDocument.GetDocumentDisplayUnitAsString();
            Int16 iDecimalPoint = (Int16)CADDocument.GetDocumentPrecession();

            // When checked, the end labels read "<= min" and ">= max", showing that values beyond
            // the chosen range are clamped into the end colours.
            bool showMinMaxRange = specificminmaxChckBox.Checked;

            if (isDiscrete == true)
            {
                if (showMinMaxRange)
                {
                    minDepthLbl.Text = "<= " + Math.Round(discretecolor.MINVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                    MaxDepthLbl.Text = ">= " + Math.Round(discretecolor.MAXVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                }
                else
                {
                    minDepthLbl.Text = Math.Round(discretecolor.MINVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                    MaxDepthLbl.Text = Math.Round(discretecolor.MAXVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                }

                // Discrete mode shows four band-start labels, one each for cyan, green, yellow and
                // red.
                cyanStartLbl.Text = Math.Round(discretecolor.CYANColorStart * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                greenStartLbl.Text = Math.Round(discretecolor.GREENColorStart * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                yellowStartLbl.Text = Math.Round(discretecolor.YELLOWColorStart * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                redStartLbl.Text = Math.Round(discretecolor.REDColorStart * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;

                // Each branch shows its own label set and hides the other, so the discrete band
                // starts and the continuous stops are never visible together.
                MaxDepthLbl.Visible = minDepthLbl.Visible = cyanStartLbl.Visible = greenStartLbl.Visible = yellowStartLbl.Visible = redStartLbl.Visible = true;
                cyanDepthLbl.Visible = GDepthLbl.Visible = YDepthLbl.Visible = false;
            }
            else
            {
                // Set continuous colors and make sure MaxDepthLbl and minDepthLbl are shown
                if (showMinMaxRange)
                {
                    minDepthLbl.Text = "<= " + Math.Round(continouscolor.MINVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                    MaxDepthLbl.Text = ">= " + Math.Round(continouscolor.MAXVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                }
                else
                {
                    minDepthLbl.Text = Math.Round(continouscolor.MINVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                    MaxDepthLbl.Text = Math.Round(continouscolor.MAXVal * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                }

                // Continuous mode has only three intermediate stops, with min and max acting as
                // the gradient ends.
                cyanDepthLbl.Text = Math.Round(continouscolor.CYAN * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                GDepthLbl.Text = Math.Round(continouscolor.GREEN * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;
                YDepthLbl.Text = Math.Round(continouscolor.YELLOW * DisplayConverFactor, iDecimalPoint).ToString() + " " + currentDisplayUnits;

                MaxDepthLbl.Visible = minDepthLbl.Visible = cyanDepthLbl.Visible = GDepthLbl.Visible = YDepthLbl.Visible = true;
                cyanStartLbl.Visible = greenStartLbl.Visible = yellowStartLbl.Visible = redStartLbl.Visible = false;
            }
        }

        /// <summary>
        /// Only the text is emptied; visibility stays as SetColorLbltexts last left it.
        /// </summary>
        private void ClearColorLbltexts()
        {
            MaxDepthLbl.Text = redStartLbl.Text = yellowStartLbl.Text = greenStartLbl.Text = cyanStartLbl.Text = minDepthLbl.Text = string.Empty;

            cyanDepthLbl.Text = YDepthLbl.Text = GDepthLbl.Text = string.Empty;
        }

        /// <summary>
        /// Averages each of the three coordinates separately, so every vertex needs at least three
        /// elements. For example, (0,0,0), (3,0,0) and (0,3,0) give (1,1,0).
        /// </summary>
        private double[] GetTriagleCentroid(double[] vertexA, double[] vertexB, double[] vertexC)
        {
            double[] m_Centroid = new double[3];

            for (int iCount = 0; iCount < 3; iCount++)
            {
                m_Centroid[iCount] = (vertexA[iCount] + vertexB[iCount] + vertexC[iCount]) / 3;
            }

            return m_Centroid;
        }
        /// <summary>
        /// Bodies with no entry in MarkLastComputedValues have every face painted the fixed grey.
        /// Bodies with an entry have only the faces outside their recorded list painted grey, which
        /// leaves thickness colours on the analysed faces. The display refreshes once per body.
        /// </summary>
        private void ApplyColorToUnselectedBodies()
        {
            for (int entyitr = 0; entyitr < EntityComboBox.Items.Count; entyitr++)
            {
                var entity = EntityComboBox.Items[entyitr].DataValue as EntityItemNode;
                int tag = entity.GetOriginalBody();
                List<int> faceIds = new List<int>();
                DRARINIX.Drivers.PsUtility.GetFaceList(tag, ref faceIds);
                if (MarkLastComputedValues.ContainsKey(entity) == false)
                {
                    foreach (int face in faceIds)
                    {
                        SetEntityDataToVBO(face, entity, true);
                    }
                }
                else
                {

                    foreach (int face in faceIds)
                    {
                        List<int> processedFaces = null;
                        // The key is already known to exist here, so the recorded face list is
                        // read back for each face tested.
                        MarkLastComputedValues.TryGetValue(entity, out processedFaces);
                        if (processedFaces.Contains(face) == false)
                            SetEntityDataToVBO(face, entity, true);
                    }
                }

                CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// Restores the original colours on every body listed in the entity combo box.
        /// </summary>
        private void ReCreateBodyColorBuffer()
        {
            for (int entyitr = 0; entyitr < EntityComboBox.Items.Count; entyitr++)
            {
                EntityItemNode entity = EntityComboBox.Items[entyitr].DataValue as EntityItemNode;
                ReCreateBodyColorBuffer(entity);
            }
        }

        /// <summary>
        /// A null faceTagsList restores every face of the original body; otherwise only faces in
        /// that list are rewritten.
        /// </summary>
        private void ReCreateBodyColorBuffer(EntityItemNode entNode, List<int> faceTagsList = null)
        {
            int tag = entNode.GetOriginalBody();
            List<int> faceIds = new List<int>();
            DRARINIX.Drivers.PsUtility.GetFaceList(tag, ref faceIds);
            foreach (int face in faceIds)
            {
                if (faceTagsList == null || faceTagsList.Contains(face))
                {
                    SetEntityDataToVBO(face, entNode);
                }
            }
        }

        /// <summary>
        /// Returns false without touching any buffer when there is no node or the document is not
        /// in core-profile mode. Otherwise the result is whether the transparency lookup succeeded,
        /// not whether the colour was written.
        /// </summary>
        private bool SetEntityDataToVBO(int EntityID, EntityItemNode entNode, bool bFixedColor = false)
        {
            if (entNode == null || !CADDocument.IsDocumentInCoreProfileMode()) return false;

            DRARINIXColor OriginalColor = new DRARINIXColor();
            // Colour priority: the face's own Parasolid colour, then the node colour, then the
            // parent document or variant colour, then the default. A channel of -1 means the
            // colour is unset. STP subtype entities skip this lookup and keep the default
            // DRARINIXColor.
            if (bFixedColor == false)
            {
                ///Get entity color based on the updated color through modify features
                DRARINIXColor CurrentColor = entNode.GetColor();

                // STP subtype entities skip this lookup and keep the default DRARINIXColor.
                if (entNode.GetEsDataSubtype() != ESDATASUBTYPE.ESDATASUBTYPE_STP)
                {
                    System.Drawing.Color entityColor = new System.Drawing.Color();
                    if (DRARINIX.Drivers.PsUtility.GetEntityColor(EntityID, ref entityColor))
                    {
                        OriginalColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(entityColor);
                    }
                    else if (CurrentColor.Red > (double)-1 && CurrentColor.Green > (double)-1 && CurrentColor.Blue > (double)-1)
                    {
                        OriginalColor = CurrentColor;
                    }
                    else
                    {
                        bool isDocOverrideExists = false;
                        //get floder/part color 
                        //Note: In case of full assembly loaded, the data is added to tree as "Folder-Root folder-Part"
                        var parentNode = ((DRARINIXTreeNode)entNode).Parent as FileItemNode;
                        // The tree parent is expected to be a FileItemNode; in the full-assembly
                        // layout that is the part's parent folder node.
                        DRARINIXColor docOrVariantColor = parentNode.GetDocumentOrVariantColor(ref isDocOverrideExists);
                        if (docOrVariantColor.Red > (double)-1 && docOrVariantColor.Green > (double)-1 && docOrVariantColor.Blue > (double)-1)
                        {
                            OriginalColor = docOrVariantColor;
                        }
                        else
                        {
                            // Last fallback: the entityColor left by the failed Parasolid lookup
                            // is converted as it stands.
                            OriginalColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(entityColor);
                        }
                    }
                }
            }

            // Starts at 0, so the face stays fully opaque unless the lookup supplies a
            // transparency; alpha is 1 - transparency, e.g. 0.25 becomes 0.75.
            double dTransparent = 0;
            bool bRet = DRARINIX.Drivers.PsUtility.GetTransparencyValue(EntityID, ref dTransparent);

            //Convert to OpenGL color;
            OpenTK.Vector4 vOldColor = new OpenTK.Vector4((float)OriginalColor.Red, (float)OriginalColor.Green, (float)OriginalColor.Blue, (float)(1 - dTransparent));
            if (bFixedColor)
            {
                // Fixed mode ignores the resolved colour and uses a neutral grey of 217/255 (about
                // 0.851) per channel, but still keeps the face's own transparency.
                vOldColor = new OpenTK.Vector4(217.0f / 255.0f, 217.0f / 255.0f, 217.0f / 255.0f, (float)(1 - dTransparent));
            }

            int iColorBufferID = 0;
            // The face id must have an entry in EntityGLIndices; the dictionary indexer throws
            // KeyNotFoundException otherwise.
            CoreProfileUtility.BufferIndexDetail SingleEntityGLIndices = entNode.OriginalDataObject.GLDataObject.EntityGLIndices[EntityID];
            Dictionary<int, CoreProfileUtility.BufferIndexDetail> EntityGLIndices = entNode.OriginalDataObject.GLDataObject.EntityGLIndices;
            iColorBufferID = entNode.OriginalDataObject.GLDataObject.GLDataVbo.m_iColorBufferID;

            // Overwrites only this face's index range inside the body's shared colour buffer.
            CoreProfileUtility.ModifyVBO(SingleEntityGLIndices, iColorBufferID, vOldColor);

            return bRet;
        }

        //Add to ListView
        private bool AddToListView(Pair pair)
        {
            // Pair.First carries the picked entity id and Pair.Second its tree node. List items
            // are keyed by the node's unique ref in an assembly and by the entity id otherwise.
            int entityid = Convert.ToInt32(pair.First);
            DRARINIXTreeNode node = pair.Second as DRARINIXTreeNode;
            string nodeuniqueref = node.GetUniqueRef();

            bool isItemAdded = false;
            // Either key may match, but the stored tag is read back through the key for the
            // current document mode; the pick is rejected only when that stored node is the same
            // node.
            if (entityListView.Items.Exists(entityid.ToString()) || entityListView.Items.Exists(nodeuniqueref))
            {
                PickedEntRestoreData entRestore = null;
                if (CADDocument.IsAssembly())
                    entRestore = entityListView.Items[nodeuniqueref].Tag as PickedEntRestoreData;
                else
                    entRestore = entityListView.Items[entityid.ToString()].Tag as PickedEntRestoreData;
                if (entRestore.Node == pair.Second as DRARINIXTreeNode)//Already Exits
                {
                    return false;
                }
            }

            UltraListViewItem ultraListViewItem = new UltraListViewItem();

            // Only part nodes can be listed; any other node type returns false without changing
            // the list.
            if (node.GetNodeType() == NODETYPE.NODETYPE_PART)
            {
                var PartNode = node as EntityItemNode;
                ultraListViewItem = SetToFilterList(entityid, PartNode);
                if (ultraListViewItem != null)
                {
                    isItemAdded = true;
                }
                else
                {
                    isItemAdded = false;
                }
            }
            else
            {
                isItemAdded = false;
            }
            // A newly added item becomes the sole selected and active item, and the OK button
            // state is re-evaluated.
            if (isItemAdded == true)
            {
                if (CADDocument.IsAssembly())
                {
                    // Overrides the entity-id key set by SetToFilterList so that equal ids in
                    // different assembly parts stay distinct.
                    ultraListViewItem.Key = node.GetUniqueRef();
                }
                else
                {
                    ultraListViewItem.Key = entityid.ToString();
                }
                entityListView.Items.Add(ultraListViewItem);
                entityListView.SelectedItems.Clear();               //de-Select already selected item
                entityListView.SelectedItems.Add(ultraListViewItem);//Select newly added item
                entityListView.ActiveItem = ultraListViewItem;      //Make it as Active Item
                EnableDisableOkButton();
            }
            return isItemAdded;
        }

        /// <summary>
        /// Builds an item only when the pick matches the current mode: Face mode needs
        /// IsFaceEdgeVertex to succeed with a face type, and Body mode needs a body type. Any other
        /// case leaves Value null and returns null, for example id 42 in Face mode giving
        /// "FACE&lt;42&gt;".
        /// </summary>
        private UltraListViewItem SetToFilterList(int SelctedEntyid, EntityItemNode entityItemNode)
        {
            UltraListViewItem ultraListViewItem = new UltraListViewItem();
            ENTITYTYPE entityType = PsUtility.GetEntityType(SelctedEntyid);
            switch (m_nSelectedEntity)
            {
                case SelectedEntity.Face:
                    // IsFaceEdgeVertex may update entityType by ref, so the face check uses its
                    // result rather than the earlier GetEntityType value.
                    if (entityItemNode.IsFaceEdgeVertex(SelctedEntyid, ref entityType))
                    {
                        if (entityType == ENTITYTYPE.ENTITYTYPE_FACE)
                        {
                            ultraListViewItem.Value = ("FACE" + "<" + SelctedEntyid + ">");
                            ultraListViewItem.Appearance.Image = DRARINIX.TalviNix.Properties.Resources.SheetBody;
                        }
                    }
                    break;

                case SelectedEntity.Body:
                    if (entityType == ENTITYTYPE.ENTITYTYPE_BODY)
                    {
                        ultraListViewItem.Value = ("BODY" + "<" + SelctedEntyid + ">");
                        ultraListViewItem.Appearance.Image = DRARINIX.TalviNix.Properties.Resources.SolidBody;
                    }
                    break;
            }
            if (ultraListViewItem.Value != null)
            {
                PickedEntRestoreData sEntData = new PickedEntRestoreData(SelctedEntyid, entityItemNode);
                // AddToListView and SelectAllListViewItems both read this tag back, so every
                // listed item must carry one.
                ultraListViewItem.Tag = sEntData;//Store PickedEntRestoreData for restoring while deleting
                ultraListViewItem.Key = SelctedEntyid.ToString();
            }
            else
            {
                return null;
            }
            return ultraListViewItem;
        }

        private void EnableDisableOkButton()
        {
            // OK is only possible once at least one face or body is listed.
            okBtn.Enabled = (entityListView.Items.Count > 0);
        }

        /// <summary>
        /// Created lazily and reused until ClearThicknessDisplayNotes sets it to null: white Arial
        /// at dFontSize, scaled by dunitConv and bound to the document's current DC.
        /// </summary>
        private DRARINIXFontHandler CreateFontHandler()
        {
            if (m_FontHandler == null)
            {
                m_FontHandler = new DRARINIXFontHandler("Arial", dFontSize, FontStyle.Regular, false, false);
                m_FontHandler.SetUnitConversionFactor(dunitConv);
                m_FontHandler.SetCurrentDC(CADDocument.DisplayControl.DOCUMENTCURRENTDC, false);
                m_FontHandler.SetDisplayColor(new float[] { 1.0f, 1.0f, 1.0f, 1.0f });//White color
            }
            return m_FontHandler;
        }

        private void CreateDisplayNoteAtSelPt()
        {
            DisplayNote displayNote = new DisplayNote();

            // Each note records the last picked 3D point together with the thickness in
            // m_Distance1, and all accumulated notes are redrawn together.
            displayNote.Location = m_MousePicked3DPoint;
            displayNote.thicknessVal = m_Distance1;
            thicknessNotes.Add(displayNote);
            string strValue = string.Concat(System.Convert.ToString(Math.Round((m_Distance1 * CADDocument.GetDisplayConverFactor()), CADDocument.GetDocumentPrecession())), " (", CADDocument.GetDocumentDisplayUnit().ToString().ToLower(), ")");
            CreateFontHandler();

            // Redraw Display note
            ReDrawNoteThicknessFace(thicknessNotes);

        }
        /// <summary>
        /// Does nothing when there are no notes. Otherwise it redraws with the emptied list to
        /// erase them, ends the font display and drops the handler so the next note builds a fresh
        /// one.
        /// </summary>
        private void ClearThicknessDisplayNotes()
        {
            if (thicknessNotes.Count > 0)
            {
                thicknessNotes.Clear();
                ReDrawNoteThicknessFace(thicknessNotes);
                if (m_FontHandler != null)
                {
                    m_FontHandler.EndFontDisplay();
                }
                m_FontHandler = null;
            }
        }
        /// <summary>
        /// Each body is analysed on a new thread that is joined at once, so bodies run strictly one
        /// after another and this call blocks until all finish. The progress window receives a
        /// 1-based index and the total count.
        /// </summary>
        private void DoThicknessAnalysisForSelectedBodies(List<EntityItemNode> selectedBodyNodes)
        {
            if (selectedBodyNodes.Count > 0)
            {
                DRARINIXProgress progress = new DRARINIXProgress();
                progress.Owner = CADDocument as Form;
                progress.Show();
                for (int bodyIdx = 0; bodyIdx < selectedBodyNodes.Count; bodyIdx++)
                {
                    // Bodies already in ProcessedBodies are not recomputed but still get an entry
                    // in MarkLastComputedValues.
                    if (ProcessedBodies.Contains(selectedBodyNodes[bodyIdx]) == false)
                    {
                        Thread th = new Thread(() => DoThicknessAnalysis(selectedBodyNodes[bodyIdx], ref WallThicknessMap, ref progress, bodyIdx + 1, selectedBodyNodes.Count));
                        th.Start();
                        th.Join();
                        if (ProcessedBodies.Contains(selectedBodyNodes[bodyIdx]) == false)
                        {
                            ProcessedBodies.Add(selectedBodyNodes[bodyIdx]);
                        }
                    }
                    // Dictionary.Add throws if the body is already present, so a body can be
                    // passed only once between clears; BodyFaceTagsMap must also hold its original
                    // body tag.
                    MarkLastComputedValues.Add(selectedBodyNodes[bodyIdx], BodyFaceTagsMap[selectedBodyNodes[bodyIdx].GetOriginalBody()]);
                }
                progress.ProcessCompleted();
                // Colours are applied only when some thickness values exist, using every recorded
                // node-to-faces pair.
                if (WallThicknessMap.Count > 0)
                {
                    ApplyColorDistribition(MarkLastComputedValues, IsDiscreteDistribution);
                }
            }
        }

        /// <summary>
        /// Every node's face list is recorded in MarkLastComputedValues first, so colouring covers
        /// it even when no computation runs. For an unprocessed body, the analysis runs for the
        /// whole node only if some listed face has no WallThicknessMap value.
        /// </summary>
        private void DoThicknessAnalysisForSelectedFaces(Dictionary<EntityItemNode, List<int>> entityNodeList)
        {
            if (entityNodeList.Count > 0)
            {
                DRARINIXProgress progress = new DRARINIXProgress();
                progress.Owner = CADDocument as Form;
                progress.Show();
                var entityItr = entityNodeList.GetEnumerator();
                int currIdx = 0;
                while (entityItr.MoveNext())
                {
                    currIdx++;
                    MarkLastComputedValues.Add(entityItr.Current.Key, entityItr.Current.Value);
                    if (ProcessedBodies.Contains(entityItr.Current.Key) == false)
                    {
                        // A null or empty face list counts as fully computed, so no analysis
                        // thread starts for it.
                        bool isAllFacesCalculated = true;
                        if (entityItr.Current.Value != null)
                        {
                            if (entityItr.Current.Value.Count > 0)
                            {
                                for (int faceIdx = 0; faceIdx < entityItr.Current.Value.Count; faceIdx++)
                                {
                                    int faceId = entityItr.Current.Value[faceIdx];
                                    if (WallThicknessMap.ContainsKey(faceId) == false)
                                    {
                                        isAllFacesCalculated = false;
                                        break;
                                    }
                                }
                            }
                        }
                        if (isAllFacesCalculated == false)
                        {
                            // The joined thread finishes before the enumerator advances, so the
                            // captured current entry and currIdx still describe this node while it
                            // runs.
                            Thread th = new Thread(() => DoThicknessAnalysis(
                                                                            entityItr.Current.Key, ref WallThicknessMap, ref progress, currIdx, entityNodeList.Count));
                            th.Start();
                            th.Join();
                        }
                    }
                }
                progress.ProcessCompleted();
                if (WallThicknessMap.Count > 0)
                {
                    ApplyColorDistribition(MarkLastComputedValues, IsDiscreteDistribution);
                }
            }
        }

        /// <summary>
        /// Hides the tooltip, disables statistics, restores the body pick filter in Body mode,
        /// restores original colours, erases notes and edge-only drawing, then clears the labels,
        /// the recorded faces, the selection and the list. It ends by returning the options to
        /// their defaults (first distribution, no min/max, both spins 0).
        /// </summary>
        private void ResetThicknessAnalysis()
        {
            if (thicknessTooltip != null)
            {
                thicknessTooltip.Hide(CADDocument);
                thicknessTooltip = null;
            }
            statisticsBtn.Enabled = false;

            if (m_nSelectedEntity == SelectedEntity.Body)
            {
                SetPickFilter((int)PICKFILTER.BODY);
            }
            ReCreateBodyColorBuffer();
            ClearThicknessDisplayNotes();
            if (CADDocument.DisplayControl is CybeLor.Cad3DCoreProfileGLControl)
            {
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
            }
            ClearColorLbltexts();
            MarkLastComputedValues.Clear();
            CADDocument.ClearSelectedEntities();
            entityListView.Items.Clear();
            colorDistributionRadioBtn.CheckedIndex = 0;
            specificminmaxChckBox.Checked = false;
            minNumericSpinCtrl.ultraNumericEditor1.Value = maxNumericSpinCtrl.ultraNumericEditor1.Value = (double)0;
            CADDocument.Refresh();
        }

        /// <summary>
        /// To Select All Items in Selection List, to enable Ok button, if clicked OK button directly this auto select helps
        /// </summary>
        /// <param name="listView"></param>
        private void SelectAllListViewItems(DRARINIXListView listView)
        {
            // Re-adds every listed item's stored entity id and node to the document selection;
            // each item's tag must be a PickedEntRestoreData.
            for (int iItemCount = 0; iItemCount < listView.Items.Count; iItemCount++)
            {
                UltraListViewItem listItem = listView.Items[iItemCount];
                if (listItem != null)
                {
                    PickedEntRestoreData entRestore = listItem.Tag as PickedEntRestoreData;

                    Pair selectedPair = new Pair(entRestore.EntityId, entRestore.Node);
                    CADDocument.AddSelectedEntity(selectedPair);
                }
            }
        }

        /// <summary>
        /// Returns true at once when the renderer implements ICADGL4Operations. Otherwise it shows
        /// an information message and returns false, with the caption chosen by key: "Selected
        /// body" gets the body caption and any other key gets the face caption.
        /// </summary>
        private bool CheckIsSubOptionSupported(string key)
        {
            if (CADDocument.CADRenderer is DRARINIX.EnSuiteUIUtility.ICADGL4Operations)
                return true;

            string message = "This functionality is available only in “Advanced” OpenGL Rendering mode." +
           "To switch to this mode, click on Configure->Settings->Graphics and choose “Advanced” option for OpenGL Rendering.";

            string caption = "Selected Face(s) Option";
            if (key == "Selected body")
                caption = "Selected Body(s) Option";

            GeneralUI.ActivateInfoMsgWnd(this.ParentForm, "Wall Thickness", caption, message);
            return false;
        }

        private void ChangeThicknessAnalysisValuesDynamically()
        {
            double DisplayConverFactor = CADDocument.GetDisplayConverFactor();
            // Labels are refreshed only in Face or Body mode; any other mode leaves them as they
            // are.
            if (m_nSelectedEntity == SelectedEntity.Face || m_nSelectedEntity == SelectedEntity.Body)
            {
                SetColorLbltexts(IsDiscreteDistribution);
            }
        }
        #endregion Private Methods
    }
    #endregion
}
