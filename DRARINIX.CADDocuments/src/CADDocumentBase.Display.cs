/*
 * Drives the display side of a CAD document. It shows a feature's sub-toolbar and header, keeps
 * state-button toolbars in step with the active feature's sub-options, and compiles OpenGL display
 * lists for faces, edges, points and vertices from the root tree node. It also passes selection
 * and pick-filter calls through to the display control. ProcessGL is the main path: it makes the
 * rendering context current, tessellates sheet and PMI data, then calls ReGenerateAllEntities,
 * which calls RegenerateDocument and then RegenerateGL for each entity type. The list IDs are
 * shared state held on DisplayControl, and a value of zero means no list is held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.OpenGL;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms.PropertyGridInternal;
using Infragistics.Win.Misc;
using System.Web;

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        /// <summary>
        /// Hides every toolbar in the sub-toolbar manager except the one whose key matches. It
        /// returns without changes when the manager or key is null or no toolbar has that key.
        /// Docking is cleared while visibility is toggled, then the toolbars are docked back into
        /// the feature panel's client area.
        /// </summary>
        private void SetDisplayToolbar(string key, string featureName)
        {
            if (ApplicationSubToolbarsManager == null || key == null)
                return;

            UltraToolbar tbToShow = null;
            if(ApplicationSubToolbarsManager.Toolbars.Exists(key))
                tbToShow = ApplicationSubToolbarsManager.Toolbars[key] as UltraToolbar;

            if (tbToShow == null)
                return;

            // The header is only updated once the toolbar is known to exist, so an unknown key
            // leaves the previous title and image in place.
            SetFeatureTitleAndImage(featureName);
            ApplicationSubToolbarsManager.DockWithinContainer = null;
            foreach (UltraToolbar tb in ApplicationSubToolbarsManager.Toolbars)
            {
                if (key.Equals(tb.Key))
                    tb.Visible = true;
                else
                    tb.Visible = false;
            }
            ApplicationSubToolbarsManager.DockWithinContainer = featureBasePanel.ClientArea;
        }

        /// <summary>
        /// Shows the feature header, sets its title, and scales the feature's icon to a new 24x24
        /// bitmap; when no icon is found, the picture box is cleared.
        /// </summary>
        protected override void SetFeatureTitleAndImage(string FeatureName)
        {
            featureBaseHeader.Visible = true;
            featureBaseTitle.Text = FeatureName;
            System.Drawing.Image featureImage = GetImageForFeature(FeatureName);
            FeatureImgPicBox.Image = featureImage != null ? new System.Drawing.Bitmap(featureImage, 24, 24) : null;
        }

        /// <summary>
        /// Resolves a feature name to its icon through the application profile. The feature ID
        /// string is converted to Int16, which throws for non-numeric or out-of-range text. The
        /// profile's icon load location then picks the source: the common document image list, a
        /// resource, an image file, or the infrastructure image list. Null is returned for an empty
        /// ID, a missing image key, a missing file, or any other location.
        /// </summary>
        private System.Drawing.Image GetImageForFeature(string FeatName)
        {
            ImageList imageList = null;
            string featureIDString = AppProfiles.GetAppProfileObj().GetFeatureID(FeatName);
            // A null or empty feature ID means the feature is unknown to the profile, so the
            // method falls through to return null.
            if (!String.IsNullOrEmpty(featureIDString))
            {
                if (AppProfiles.GetAppProfileObj().GetIconLoadLocation(Convert.ToInt16(featureIDString)) == AppProfiles.LOADICON.LOADICON_COMMON)
                {
                    imageList = MainApplication.GetAppDocsImageList();
                    string imageTextString = AppProfiles.GetAppProfileObj().GetIconOfSize(Convert.ToInt16(featureIDString), AppProfiles.ICONSIZE.ICONSIZE_MEDIUM);
                    if (imageList.Images.ContainsKey(imageTextString))
                        return imageList.Images[imageTextString];
                }
                else if (AppProfiles.GetAppProfileObj().GetIconLoadLocation(Convert.ToInt16(featureIDString)) == AppProfiles.LOADICON.LOADICON_RESOURCE)
                {
                    string imageTextString = AppProfiles.GetAppProfileObj().GetIconOfSize(Convert.ToInt16(featureIDString), AppProfiles.ICONSIZE.ICONSIZE_MEDIUM);
                    return MainApplication.GetAppImageFromResource(imageTextString);
                }
                else if (AppProfiles.GetAppProfileObj().GetIconLoadLocation(Convert.ToInt16(featureIDString)) == AppProfiles.LOADICON.LOADICON_APPIMAGE)
                {
                    string path = AppProfiles.GetAppProfileObj().GetActionUrl(Convert.ToInt16(featureIDString));
                    // The action URL is treated as a path relative to the application's startup
                    // directory and joined with a backslash.
                    path = System.Windows.Forms.Application.StartupPath + "\\" + path;
                    if(System.IO.File.Exists(path))
                    {
                        // Image.FromFile keeps the file open for as long as the returned image is
                        // alive.
                        return System.Drawing.Image.FromFile(path);
                    }
                }
                else if (AppProfiles.GetAppProfileObj().GetIconLoadLocation(Convert.ToInt16(featureIDString)) == AppProfiles.LOADICON.LOADICON_INFRAIMAGE)
                {
                    imageList = MainApplication.GetInfrastructureImageList();
                    string imageTextString = AppProfiles.GetAppProfileObj().GetIconOfSize(Convert.ToInt16(featureIDString), AppProfiles.ICONSIZE.ICONSIZE_MEDIUM);
                    if (imageList.Images.ContainsKey(imageTextString))
                        return imageList.Images[imageTextString];
                }
            }
            return null;

        }

        /// <summary>
        /// Applies a click on the state button toolKey to a toolbar's tools, then reports the
        /// result to the active feature. In single-select mode the clicked tool is set checked and
        /// every other checked tool is unchecked. In multi-select mode the clicked tool keeps
        /// whatever state it has, unless it is unchecked and no other tool is checked, in which
        /// case it is forced back on.
        /// </summary>
        private void ProcessToolsCollection(string toolKey, ToolsCollection toolsCollection , bool allowMultiSelect)
        {
            bool checkState = false;
            bool process = false;
            bool toolChecked = false;

            StateButtonTool toolClicked = null;
            int checkedToolCount = 0;
            // The count is taken before any tool changes state, so it reflects the toolbar as the
            // click left it.
            if(allowMultiSelect)
                checkedToolCount = GetCheckedToolsInToolbar(toolsCollection); 
            
            foreach (ToolBase t in toolsCollection)
            {
                StateButtonTool tb = t as StateButtonTool;
                if (tb != null)
                {
                    process = false;
                    checkState = false;
                    if (tb.Key == toolKey )
                    {
                        checkState = true;
                        process = true;
                        toolClicked = tb;
                        toolChecked = tb.Checked;
                        if (!tb.Checked)
                        {
                            // Example: tools A and B are checked and the user unchecks B, so the
                            // count is 1 and B stays unchecked. If B was the only checked tool,
                            // the count is 0, checkState stays true and B is checked again.
                            if (allowMultiSelect)
                            {
                                if (checkedToolCount > 0) //this check is to prevent unchecking if tool is the only one checked
                                    checkState = false;
                            }
                        }
                        
                    }
                    else if(tb.Checked && !allowMultiSelect)//if not multiselect(eg. in case of First, Third), uncheck all
                        process = true;
                    // Tools that are neither clicked nor in need of unchecking keep process false
                    // and are left untouched.
                    if(process)
                        ChangeToolState(tb,checkState);
                }

            }

            if (toolClicked != null)
            {
                // toolChecked holds the clicked tool's state from before ChangeToolState ran. In
                // single-select mode, a tool that read as unchecked is therefore not reported to
                // the feature, while in multi-select mode the feature is always told.
                if (allowMultiSelect || toolChecked)
                    ActiveFeature.SetSubOption(toolClicked.Key, toolClicked.Checked);
            }
        }

        /// <summary>
        /// Counts the checked state buttons in the collection; tools of any other kind are ignored.
        /// </summary>
        private int GetCheckedToolsInToolbar(ToolsCollection tools)
        {
            int count = 0;
            foreach (ToolBase t in tools)
            {
                StateButtonTool tb = t as StateButtonTool;
                if (tb != null )
                {
                    if (tb.Checked)
                        count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Does nothing at all when the active feature is not a FeatureBase. Otherwise it updates
        /// the toolbar only when the state differs, and records the requested state in the
        /// feature's sub-option table on every call.
        /// </summary>
        private void ChangeToolState(StateButtonTool stateTool, bool checkedState)
        {
            FeatureBase curFeature = ActiveFeature as FeatureBase;
            if (curFeature == null)
                return;
            String key = stateTool.Key;
            if (stateTool.Checked != checkedState)
                ToolbarUtility.SetToolCheckState(ApplicationSubToolbarsManager, key, checkedState);
            curFeature.FeatureSubOption[key] = checkedState;
        }

        /// <summary>
        /// Joins the keys of all checked state buttons in the named toolbar with " | ". Example: A
        /// and C are checked, so the string is "A | C | ", and removing from the last separator
        /// gives "A | C". An empty string comes back when the toolbar is missing or nothing is
        /// checked. A null or empty toolKey is returned as it is.
        /// </summary>
        private string GetCheckToolsText(string toolKey, string toolbarKey)
        {
            if (String.IsNullOrEmpty(toolKey))
                return toolKey;

            UltraToolbar tb = null;
            if (ApplicationSubToolbarsManager.Toolbars.Exists(toolbarKey))
                tb = ApplicationSubToolbarsManager.Toolbars[toolbarKey] as UltraToolbar;

            ToolsCollection toolscollection = null;
            if (tb != null && tb.Tools != null)
                toolscollection = tb.Tools;

            string RetVal = "";
            if (toolscollection != null)
            {
                foreach (ToolBase t in toolscollection)
                {
                    StateButtonTool stateTool = t as StateButtonTool;
                    if (stateTool != null)
                    {
                        if (stateTool.Checked)
                            RetVal += stateTool.Key + " | ";
                    }
                }
                int separatorIndex = RetVal.LastIndexOf(" | ");
                if (separatorIndex >= 0)
                    RetVal = RetVal.Remove(separatorIndex);
            }
            return RetVal;
        }

        /// <summary>
        /// Imitates a user click on the application menu tool with this key. It builds click
        /// arguments with a list item that uses the key as both key and text, marks the tool
        /// checked, and calls the main application's click handler with a null sender.
        /// </summary>
        public void InvokeSectionViewTool(string strSectionViewKey)
        {
            ToolBase toolSectionView = MainApplication.ApplicationMenu.Tools[strSectionViewKey];
            ListToolItem item = new ListToolItem(strSectionViewKey, strSectionViewKey, true);
            ToolClickEventArgs args = new ToolClickEventArgs(toolSectionView, item);
            ToolbarUtility.SetToolCheckState(MainApplication.ApplicationMenu, strSectionViewKey, true);

            MainApplication.InfrastructureItemsToolClick(null, args);
        }

        /// <summary>
        /// Recompiles the display list for one entity type from the tree's first node. Each case
        /// follows the same steps: allocate a new unique ID when the stored one is zero, or delete
        /// the old list under that ID; compile the new list; then, if rendering reports nothing
        /// drawn, delete the list and reset the ID to zero.
        /// </summary>
        public void RegenerateGL(ENTITYTYPE renderType)
        {
            MelveTor.DRARINIXTreeNode curNode = (GetTree().Nodes[0] as MelveTor.DRARINIXTreeNode);
            UnifiedInterop.DRARINIXColor curnodeColor = ((curNode as FileItemNode).GetColor());
            float[] InstanceColor = new float[4];
            // Any negative color component means the node has no color of its own, so a null
            // instance color is passed. Otherwise the components are copied as they are with alpha
            // 1, e.g. red 200, green 10, blue 10 gives {200, 10, 10, 1}.
            if (curnodeColor.Red > -1 && curnodeColor.Green > -1 && curnodeColor.Blue > -1)
            {
                InstanceColor[0] = (float)curnodeColor.Red;
                InstanceColor[1] = (float)curnodeColor.Green;
                InstanceColor[2] = (float)curnodeColor.Blue;
                InstanceColor[3] = 1;
            }
            else
            {
                InstanceColor = null;
            }
            switch (renderType)
            {
                case ENTITYTYPE.ENTITYTYPE_FACE:
                    if (DisplayControl.COMBINED_FACELIST_Opaque == 0)
                        DisplayControl.COMBINED_FACELIST_Opaque = (uint)UniqueIDGenerator.GetUniqueTag();

                    else if (gl.IsList(DisplayControl.COMBINED_FACELIST_Opaque))
                    {
                        gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINED_FACELIST_Opaque), 1);
                    }
                    gl.NewList(Convert.ToUInt32(DisplayControl.COMBINED_FACELIST_Opaque), gl.COMPILE);
                    // In COMPILE mode these state changes are recorded into the list, so a PS list
                    // turns culling off and two-sided lighting on around its faces, and restores
                    // both when it finishes.
                    if (CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PS)
                    {
                        gl.Disable(gl.CULL_FACE);
                        gl.LightModeli(gl.LIGHT_MODEL_TWO_SIDE, gl.TRUE);
                    }
                    bool faceRendered = DRARINIXNodeGLTools.RenderNodeData(curNode, renderType, InstanceColor, false, false);
                    if (CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PS)
                    {
                        gl.Enable(gl.CULL_FACE);
                        gl.LightModeli(gl.LIGHT_MODEL_TWO_SIDE, gl.FALSE);
                    }
                    gl.EndList();
                    if (!faceRendered)
                    {
                        gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINED_FACELIST_Opaque), 1);
                        DisplayControl.COMBINED_FACELIST_Opaque = 0;
                    }

                    // With transparent entities, the translucent faces get their own list and a
                    // separate "All" list is built. Without them, the "All" ID simply aliases the
                    // opaque list's ID, which RegenerateIsolateList checks for before deleting
                    // anything.
                    if (HasTransparentEntities)
                    {
                        CreateTransparentFaceList(curNode, renderType, InstanceColor, false);
                        RegenerateIsolateList();
                    }
                    else
                        DisplayControl.COMBINED_FACELIST_All = DisplayControl.COMBINED_FACELIST_Opaque;
                    break;
                case ENTITYTYPE.ENTITYTYPE_EDGE:
                    if (DisplayControl.COMBINEDEDGELIST == 0)
                        DisplayControl.COMBINEDEDGELIST = (uint)UniqueIDGenerator.GetUniqueTag();
                    else if (gl.IsList(DisplayControl.COMBINEDEDGELIST))
                    {
                        gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINEDEDGELIST), 1);
                    }
                    gl.NewList(Convert.ToUInt32(DisplayControl.COMBINEDEDGELIST), gl.COMPILE);
                    // Edges are compiled between GlUtility.LightsOFF and GlUtility.LightsON.
                    GlUtility.LightsOFF();

                    bool edgeRendered = DRARINIXNodeGLTools.RenderNodeData(curNode, ENTITYTYPE.ENTITYTYPE_EDGE, InstanceColor, false, false);
                    GlUtility.LightsON();
                    gl.EndList();
                    if (!edgeRendered)
                    {
                        gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINEDEDGELIST), 1);
                        DisplayControl.COMBINEDEDGELIST = 0;
                    }
                    break;

                case ENTITYTYPE.ENTITYTYPE_POINT:
                    if (DisplayControl.COMBINEDPOINTLIST == 0)
                        DisplayControl.COMBINEDPOINTLIST = (uint)UniqueIDGenerator.GetUniqueTag();
                    else if (gl.IsList(DisplayControl.COMBINEDPOINTLIST))
                    {
                        gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINEDPOINTLIST), 1);
                    }
                    gl.NewList(Convert.ToUInt32(DisplayControl.COMBINEDPOINTLIST), gl.COMPILE);
                    // Lighting off and an opaque black color are recorded ahead of the points, and
                    // lighting is re-enabled at the end of the list.
                    gl.Disable(gl.LIGHTING);
                    gl.Color4f(0, 0, 0, 1);
                    bool pointRendered = DRARINIXNodeGLTools.RenderNodeData(curNode, renderType, InstanceColor, false, false);
                    gl.Enable(gl.LIGHTING);
                    gl.EndList();
                    if (!pointRendered)
                    {
                        gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINEDPOINTLIST), 1);
                        DisplayControl.COMBINEDPOINTLIST = 0;
                    }
                    break;

                case ENTITYTYPE.ENTITYTYPE_VERTEX:
                    if (DisplayControl.COMBINEVERTEXTLIST == 0)
                        DisplayControl.COMBINEVERTEXTLIST = (uint)UniqueIDGenerator.GetUniqueTag();
                    else if (gl.IsList(DisplayControl.COMBINEVERTEXTLIST))
                    {
                        gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINEVERTEXTLIST), 1);
                    }
                    gl.NewList(Convert.ToUInt32(DisplayControl.COMBINEVERTEXTLIST), gl.COMPILE);

                    // The render result is ignored here, so the vertex list and its ID are kept
                    // even when nothing was drawn.
                    DRARINIXNodeGLTools.RenderNodeData(curNode, renderType, InstanceColor, false, false);

                    gl.EndList();
                    break;
                
            }
        }

        /// <summary>
        /// Rebuilds the combined "All" face list, rendering faces with the last flag set to true,
        /// using the same color rule as RegenerateGL. RegenerateGL calls it after the translucent
        /// list when transparent entities exist.
        /// </summary>
        private void RegenerateIsolateList()
        {
            MelveTor.DRARINIXTreeNode curNode = (GetTree().Nodes[0] as MelveTor.DRARINIXTreeNode);
            UnifiedInterop.DRARINIXColor curnodeColor = ((curNode as FileItemNode).GetColor());
            float[] InstanceColor = new float[4];
            if (curnodeColor.Red > -1 && curnodeColor.Green > -1 && curnodeColor.Blue > -1)
            {
                InstanceColor[0] = (float)curnodeColor.Red;
                InstanceColor[1] = (float)curnodeColor.Green;
                InstanceColor[2] = (float)curnodeColor.Blue;
                InstanceColor[3] = 1;
            }
            else
            {
                InstanceColor = null;
            }

            // When the "All" ID is zero or still aliases the opaque list, a new ID is taken.
            // Deleting in that case would destroy the opaque list that was just compiled.
            if (DisplayControl.COMBINED_FACELIST_All == 0 || DisplayControl.COMBINED_FACELIST_All == DisplayControl.COMBINED_FACELIST_Opaque)
            {
                DisplayControl.COMBINED_FACELIST_All = (uint)UniqueIDGenerator.GetUniqueTag();
            }
            else if (GlUtility.IsGLList(DisplayControl.COMBINED_FACELIST_All))
            {
                GlUtility.DeleteGLList(DisplayControl.COMBINED_FACELIST_All);
            }
            
            bool retval =false;
            GlUtility.CreateNewList(DisplayControl.COMBINED_FACELIST_All);
            if (CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PS)
            {
                gl.Disable(gl.CULL_FACE);
                gl.LightModeli(gl.LIGHT_MODEL_TWO_SIDE, gl.TRUE);
            }
             retval = DRARINIXNodeGLTools.RenderNodeData(curNode, ENTITYTYPE.ENTITYTYPE_FACE, InstanceColor, false,true);
             if (CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PS)
             {
                 gl.Enable(gl.CULL_FACE);
                 gl.LightModeli(gl.LIGHT_MODEL_TWO_SIDE, gl.FALSE);
             }
            GlUtility.EndList();
            // A failed render leaves no "All" list and a zero ID.
            if (!retval)
            {
                gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINED_FACELIST_All), 1);
                DisplayControl.COMBINED_FACELIST_All = 0;
            }
            
        }

        /// <summary>
        /// Compiles the translucent faces of node into their own list. When the document has no
        /// transparent entities, any existing list is deleted and the stored ID is left as it is,
        /// so a later call reuses it.
        /// </summary>
        private void CreateTransparentFaceList(MelveTor.DRARINIXTreeNode node, ENTITYTYPE type, float[] InstanceColor, bool bPushNodeID)
        {
            if (!HasTransparentEntities)
            {
                if (GlUtility.IsGLList(DisplayControl.COMBINED_FACELIST_Translucent))
                    GlUtility.DeleteGLList(DisplayControl.COMBINED_FACELIST_Translucent);
                return;
            }

            if (DisplayControl.COMBINED_FACELIST_Translucent == 0)
                DisplayControl.COMBINED_FACELIST_Translucent = (uint)UniqueIDGenerator.GetUniqueTag();
            else if (gl.IsList(DisplayControl.COMBINED_FACELIST_Translucent))
            {
                gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINED_FACELIST_Translucent), 1);
            }
            gl.NewList(Convert.ToUInt32(DisplayControl.COMBINED_FACELIST_Translucent), gl.COMPILE);
            bool retVal = DRARINIXNodeGLTools.RenderTransparentEntities(node, type, InstanceColor, bPushNodeID);

            gl.EndList();
            // As with the other lists, rendering nothing deletes the list and resets its ID to
            // zero.
            if (!retVal)
            {
                gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINED_FACELIST_Translucent), 1);
                DisplayControl.COMBINED_FACELIST_Translucent = 0;
            }

        }

        /// <summary>
        /// Regenerates every list in the order face, edge, point, vertex. For an assembly whose
        /// settings ask for assembly structure only, it then trims the model tree to file items.
        /// </summary>
        public virtual void ReGenerateAllEntities()
        {
            ArrayList typeList = new ArrayList { ENTITYTYPE.ENTITYTYPE_FACE, ENTITYTYPE.ENTITYTYPE_EDGE, ENTITYTYPE.ENTITYTYPE_POINT, ENTITYTYPE.ENTITYTYPE_VERTEX };
            RegenerateDocument(typeList);
             if ( IsAssembly() && CADSettings.m_CADSettings.TreeViewOnOff.ShowOnlyAsmStructure)
                 ShowOnlyFileItemsInModelTree(m_pTree.Nodes[0] as MelveTor.DRARINIXTreeNode);
            typeList = null;
        }

        /// <summary>
        /// Has the node fill a list of entity interfaces and returns null when that call fails.
        /// Each entry is converted with "as", so an entry that is not an EntityItemNode becomes a
        /// null element in the result. The source list is cleared once it has been copied.
        /// </summary>
        private List<EntityItemNode> CollectEntityNodes(FileItemNode NodetobeTesselated)
        {
            System.Collections.Generic.List<UnifiedInterop.IEntityItemNode> list = null;
            if (!NodetobeTesselated.CollectEntityNodes(ref list))
                return null;
            List<EntityItemNode> convList = new List<EntityItemNode>(list.Count);
            foreach (UnifiedInterop.IEntityItemNode node in list)
            {
                convList.Add(node as EntityItemNode);
            }

            list.Clear();
            list = null;
            return convList;
        }

        private void TesselateGivenNode(DRARINIXProgress progress, FileItemNode NodetobeTesselated)
        {
            List<EntityItemNode> list = CollectEntityNodes(NodetobeTesselated);

             // With no entity nodes, no status message is shown and nothing is tessellated.
             if (list == null || list.Count < 1)
                 return;

            if (progress != null)
                progress.CustomizeStatusMessage("Preparing for display", 0, 0);

            DRARINIXNodeGLTools.TessellateDocument(list, progress);
            list.Clear();
            list = null;
        }

        /// <summary>
        /// Each entry of typeList is unboxed to ENTITYTYPE, and an entry of any other type throws.
        /// For non-PS documents, the gray or hidden option ID is then allocated when it is zero, or
        /// its old list is deleted. No new list is compiled for it here.
        /// </summary>
        public void RegenerateDocument(System.Collections.ArrayList typeList)
        {
            for (int i = 0; i < typeList.Count; i++)
            {
                RegenerateGL((ENTITYTYPE)typeList[i]);
            }

            if (CADDOCUMENTSUBTYPE != CADDOCSUBTYPE.CADDOCSUBTYPE_PS)
                if (DisplayControl.COMBINEDGRAYORHIDDENOPTID == 0)
                    DisplayControl.COMBINEDGRAYORHIDDENOPTID = (uint)UniqueIDGenerator.GetUniqueTag();
                else if (gl.IsList(DisplayControl.COMBINEDGRAYORHIDDENOPTID))
                {
                    gl.DeleteLists(Convert.ToUInt32(DisplayControl.COMBINEDGRAYORHIDDENOPTID), 1);
                }
        }

        /// <summary>
        /// Prepares the whole document for display. The rendering context is made current first,
        /// because every GL call that follows, down to list compilation, acts on the current
        /// context. Then the PS sheet nodes are tessellated, PMI is tessellated, and all lists are
        /// regenerated before completion is reported as step 1 of 1. Progress may be null.
        /// </summary>
        protected void ProcessGL(DRARINIXProgress Progress)
        {
            displayControl.MakeRenderingContextCurrent();
            if (Progress != null)
                Progress.CustomizeStatusMessage("Preparing for display", 0, 0);

            List<UnifiedInterop.NODETYPE> list = new List<UnifiedInterop.NODETYPE>(1) { UnifiedInterop.NODETYPE.NODE_PSSHEET };
            Dictionary<MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> dictionary = GetNodesOfTypes(list);
            list.Clear();

            Dictionary<MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator EntenumList = dictionary.GetEnumerator();
            List<CybeLor.EntityItemNode> listToTesselate = new List<CybeLor.EntityItemNode>(dictionary.Count);

            while (EntenumList.MoveNext())
            {
                // Keys that are not CybeLor EntityItemNodes become null entries through "as".
                listToTesselate.Add(EntenumList.Current.Key as CybeLor.EntityItemNode);
            }
            dictionary.Clear();
            if (listToTesselate.Count > 0)
                DRARINIXNodeGLTools.TessellateDocument(listToTesselate, Progress);

            TessellatePMINode(DisplayControl);
            ReGenerateAllEntities();
            if (Progress != null)
            {
                Progress.CustomizeStatusMessage("Processing completed", 1, 1);
                Progress.ProcessCompleted();
            }
        }

        /// <summary>
        /// Returns false for a missing or empty tree. Otherwise the answer comes from the root
        /// node, read as a FileItemNode.
        /// </summary>
        public bool IsAssembly()
        {
            DRARINIX.LorlaLio.DRARINIXTree ccetree = GetTree();
            if (ccetree == null || ccetree.Nodes.Count == 0)
                return false;
            FileItemNode curNode = GetTree().Nodes[0] as FileItemNode;
            return curNode.IsAssembly;
        }

        /// <summary>
        /// Lists the document's own source file first and then each distinct file location found in
        /// the tree below the parent node. The dictionary removes duplicate paths. The output order
        /// follows Dictionary enumeration, which is not a documented order.
        /// </summary>
        public void GetAssemblyChildPartFiles(out System.Collections.ArrayList PartFilesList)
        {
            PartFilesList = new ArrayList();
            Dictionary<string, bool> PartFileDictionary = new Dictionary<string, bool>();
            PartFileDictionary.Add(SourceFileName, true);            
            GetPartFilesRecursive(this.GetTree().GetParentNode() as FileItemNode, ref PartFileDictionary);
            if (PartFileDictionary.Count > 0)
            {
                foreach (KeyValuePair<string, bool> pair in PartFileDictionary)
                {
                    PartFilesList.Add(pair.Key);
                }
                PartFileDictionary.Clear();
            }
        }

        /// <summary>
        /// Walks the tree depth first through FileItemNode children only. Recursion goes into every
        /// such child even when its location is null or already recorded; children of any other
        /// type are skipped together with their subtrees.
        /// </summary>
        private void GetPartFilesRecursive(FileItemNode curNode,ref Dictionary<string, bool> PartFileDictionary)
        {
            for (int i = 0; i < curNode.Nodes.Count; i++)
            {
                if (curNode.Nodes[i] is FileItemNode)
                {
                    string path = (curNode.Nodes[i] as FileItemNode).GetLocation();
                    if (path != null)
                        if (!PartFileDictionary.ContainsKey(path))
                            PartFileDictionary.Add(path, true);
                    GetPartFilesRecursive(curNode.Nodes[i] as FileItemNode, ref PartFileDictionary);
                }
            }
            
        }

        public DRARINIXTree GetTree()
        {
            return m_pTree;
        }

        /// <summary>
        /// Returns the same tree object as GetTree, exposed through the IEntityTree interface.
        /// </summary>
        public IEntityTree GetDocumentTree()
        {
            return GetTree();
        }

        /// <summary>
        /// Only DisplayItemNodes are added, and each is hidden before it joins the display list;
        /// any other node is ignored.
        /// </summary>
        public void AddNodeToDisplayList(ITreeItem pNode)
        {
            DisplayItemNode dispnode = pNode as DisplayItemNode;
            if (dispnode != null)
            {
                dispnode.Visible = false;
                DisplayControl.m_DisplayNodes.Add(pNode);
            }

        }

        public void RemoveNodeFromDisplayList(MelveTor.DRARINIXTreeNode pNode)
        {
            DisplayItemNode dispnode = pNode as DisplayItemNode;
            if (dispnode == null)
                return;
            // A disposed display has no list left (on Mono the MDI parent disposes a closed child
            // before the child's own Closed handlers run); its GL lists went with it.
            if (DisplayControl == null || DisplayControl.m_DisplayNodes == null)
                return;
            // The node's GL list is freed only when the node was actually in the list, so a second
            // removal leaves its ID alone.
            if (DisplayControl.m_DisplayNodes.Contains(pNode))
            {
                DisplayControl.m_DisplayNodes.Remove(pNode);
                GlUtility.DelGLListAndId(dispnode.m_NodeID,1);
            }
        }

        public void AddSelectedEntity(object entity)
        {
            // An argument that is not a Pair reaches the display control as null.
            DisplayControl.AddSelectedEntity(entity as System.Web.UI.Pair);
        }

        public void AddSelectedEntity(List<System.Web.UI.Pair> entities)
        {
            DisplayControl.AddSelectedEntity(entities);
        }
         

        public void RemoveSelectedEntity(object entity)
        {
            DisplayControl.RemoveSelectedEntity(entity as System.Web.UI.Pair );
        }

        public void ClearSelectedEntities()
        {
            DisplayControl.ClearSelectedEntities();
        }

        public void ClearHighLightedEntities()
        {
            DisplayControl.ClearHighLightedEntities();
        }

        public List<System.Web.UI.Pair> GetSelectedEntities()
        {
            return DisplayControl.SelectedList;
        }
        public List<System.Web.UI.Pair> GetHighlightedList()
        {
            return DisplayControl.HighlightedList;
        }

        /// <summary>
        /// Without a picking operation object, the filter reads as 0, and the set, add and remove
        /// calls below do nothing.
        /// </summary>
        public int GetPickFilter()
        {
            Picking picking = GetPickingObject();
            if (picking != null)
                return picking.GetPickFilter();
            else
                return 0;
        }

        public void SetPickFilter(int pickFilter)
        {
            Picking picking = GetPickingObject();
            if (picking != null)
                picking.SetPickFilter(pickFilter);
        }

        public void AddPickFilter(int pickFilter)
        {
            Picking picking = GetPickingObject();
            if (picking != null)
                picking.AddPickFilter(pickFilter);
        }

        public void RemovePickFilter(int pickFilter)
        {
            Picking picking = GetPickingObject();
            if (picking != null)
                picking.RemovePickFilter(pickFilter);
        }

        /// <summary>
        /// Looks up the picking operation by its operation key; an entry that is not a Picking
        /// yields null.
        /// </summary>
        private Picking GetPickingObject()
        {
            return DisplayControl.m_OperationObjList[DRARINIXOperations.OP_PICKING] as Picking;
        }

        public IDisplayControlBase GetDisplayControl()
        {
            return null;
        }
        
        /// <summary>
        /// Creates the interop manager on first use and reads the source file's type from its name.
        /// When a type is known, it maps that type to a DLL name and asks the manager to free the
        /// configuration loaded for it.
        /// </summary>
        public void FreeEsToolsLoadedDll()
        {
            if (objInteropMgr == null)
                CreateInteropMgrObject();
            FILEINFO fInfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(SourceFileName, fInfo);
            fInfo.fileExtList.Clear();
            if (fInfo.eFileType != null)
            {
                string DataString = null;
                if (fInfo.eFileType != null)
                    DataString = GetTranslateToPSDll(fInfo.eFileType);
                objInteropMgr.FreeConfigurationDetails(DataString);
            }
        }

    }
}
