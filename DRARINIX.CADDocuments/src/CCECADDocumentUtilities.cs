namespace DRARINIX.CADDocuments
{
    using DRARINIX.LorlaLio;
    using DRARINIX.MelveTor;
    using DRARINIX.DisplayComponent;
    using DRARINIX.DisplayUtility;
    using DRARINIX.Drivers;
    using DRARINIX.EnSuiteUIUtility;
    using DRARINIX.OpenGL;
    using Infragistics.Win.UltraWinTree;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Drawing.Printing;
    using UnifiedInterop;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using System.Windows.Forms;

    public class CCECADDocumentUtilities
    {
        /// <summary>
        /// This method iterates through the BOMList of BOMStruct and
        /// clears the tree nodes associated with each BOM entry.Finally clears 
        /// the l_BOMList
        /// </summary>
        /// <param name="l_BOMList"></param>
        public static void ClearBOMListArray(List<BOMStruct> l_BOMList)
        {
            for (int i = 0; i < l_BOMList.Count; i++)
            {
                BOMStruct currBOMStruct = l_BOMList[i];
                currBOMStruct.nodes.Clear();
            }
            l_BOMList.Clear();
        }
        /// <summary>
        /// This method recurses through the assembly and creates a list of tree nodes 
        /// sorted by the cad file name. The list maintains the count of "Like" tree nodes.
        /// </summary>
        /// <param name="activenode"></param>
        /// <param name="l_BOMList"></param>
        public static void GetBOMStructure(DRARINIXTreeNode activenode, List<DRARINIX.CADDocuments.BOMStruct> l_BOMList)
        {
            // If the active node is part then create the add the node to list and return.
            if ((activenode is FileItemNode) && (!(activenode as FileItemNode).IsAssembly))
            {
                // This check is always true at this point, because the outer condition already
                // requires FileItemNode.
                if (activenode is FileItemNode)
                {
                    //check if node is blank node
                    if (activenode.ISBLANK == -1)
                    {
                        return;
                    }
                    // End of issue
                    BOMStruct currBOMStruct =new BOMStruct();
                    currBOMStruct.count=1;
                    currBOMStruct.name=activenode.OriginalDataObject.NODENAME;
                    currBOMStruct.isAssembly=false;
                    currBOMStruct.nodes = new List<FileItemNode>();
                    currBOMStruct.nodes.Add(activenode as FileItemNode);
                    l_BOMList.Add(currBOMStruct);
                }
                return;
            }
            for (int i = 0; i < activenode.Nodes.Count; i++)
            {
                if (activenode.Nodes[i] is FileItemNode)
                {
                    //check if node is blank node
                    if ((activenode.Nodes[i] as FileItemNode).ISBLANK == -1)
                    {
                        continue;
                    }
                    // End of issue

                    // If the node is a part then check if the similar part is already available in the list.
                    if (!isAvailableInBOMList(activenode.Nodes[i] as DRARINIXTreeNode, l_BOMList))
                    {
                        BOMStruct currBOMStruct = new BOMStruct();
                        currBOMStruct.count = 1;
                        string nodeName = activenode.Nodes[i] as DRARINIXTreeNode != null ? (activenode.Nodes[i] as DRARINIXTreeNode).OriginalDataObject.NODENAME : "";                        
                        currBOMStruct.name = nodeName;
                        if ((activenode.Nodes[i] as FileItemNode).IsAssembly)
                        {
                            currBOMStruct.isAssembly = true;
                        }
                        else
                        {
                            currBOMStruct.isAssembly = false;
                        }
                        currBOMStruct.nodes = new List<FileItemNode>();
                        currBOMStruct.nodes.Add(activenode.Nodes[i] as FileItemNode);
                        l_BOMList.Add(currBOMStruct);
                    }
                    // This recursion runs even when the assembly was already in the list. Every
                    // occurrence of a subassembly therefore adds its children again, so counts
                    // multiply by how often the subassembly is used. For example, two uses of a
                    // subassembly holding 3 bolts give the bolt row a count of 6.
                    if ((activenode.Nodes[i] as FileItemNode).IsAssembly==true)
                    {
                        GetBOMStructure(activenode.Nodes[i] as DRARINIXTreeNode, l_BOMList);
                    }
                }                
            }
        }
        /// <summary>
        /// The BOM list as GetBOMStructure builds it; with considerVariants, like parts whose
        /// design variants (configurations) differ are listed apart, one entry a variant.
        /// </summary>
        public static void GetBOMStructure(DRARINIXTreeNode activenode, List<BOMStruct> l_BOMList, bool considerVariants)
        {
            GetBOMStructure(activenode, l_BOMList);
            if (considerVariants)
                SplitByVariant(l_BOMList);
        }

        /// <summary>The indented BOM as GetIndentedBOMStructure builds it; with considerVariants, split by variant as GetBOMStructure's.</summary>
        public static void GetIndentedBOMStructure(DRARINIXTreeNode activenode, int currentLevel, List<BOMStruct> l_BOMList, bool considerVariants)
        {
            GetIndentedBOMStructure(activenode, currentLevel, l_BOMList);
            if (considerVariants)
                SplitByVariant(l_BOMList);
        }

        private static void SplitByVariant(List<BOMStruct> l_BOMList)
        {
            List<BOMStruct> byVariant = new List<BOMStruct>();
            foreach (BOMStruct entry in l_BOMList)
            {
                Dictionary<string, int> variantIndex = new Dictionary<string, int>();
                foreach (FileItemNode node in entry.nodes)
                {
                    string variantName = node.Variant != null ? node.Variant.GetVariantName() : "";
                    int index;
                    if (!variantIndex.TryGetValue(variantName, out index))
                    {
                        BOMStruct variantEntry = entry;
                        variantEntry.count = 0;
                        variantEntry.nodes = new List<FileItemNode>();
                        index = byVariant.Count;
                        variantIndex[variantName] = index;
                        byVariant.Add(variantEntry);
                    }
                    BOMStruct current = byVariant[index];
                    current.count++;
                    current.nodes.Add(node);
                    byVariant[index] = current;
                }
            }
            l_BOMList.Clear();
            l_BOMList.AddRange(byVariant);
        }

        /// <summary>
        /// This method recurses accross the tree to create the BOM along with the levels at which
        /// the parts and sub assemblies are referenced.
        /// </summary>
        /// <param name="activenode"></param>
        /// <param name="currentLevel"></param>
        /// <param name="l_BOMList"></param>
        public static void GetIndentedBOMStructure(DRARINIXTreeNode activenode, int currentLevel, List<DRARINIX.CADDocuments.BOMStruct> l_BOMList)
        {
            if (activenode == null)
            {
                return;
            }

            for (int i = 0; i < activenode.Nodes.Count; i++)
            {
                if (activenode.Nodes[i] is FileItemNode)
                {
                    //check if node is blank node

                    if ((activenode.Nodes[i] as FileItemNode).ISBLANK == -1)
                    {
                        continue;
                    }
                    // End of issue
                    // If the part in the assembly with the level is already available move to the next 
                    // otherwise add it to the list 
                    if (!isAvailableInBOMList(activenode.Nodes[i] as DRARINIXTreeNode, currentLevel, l_BOMList))
                    {
                        BOMStruct currBOMStruct = new BOMStruct();
                        currBOMStruct.count = 1;
                        string nodeName = activenode.Nodes[i] as DRARINIXTreeNode != null ? (activenode.Nodes[i] as DRARINIXTreeNode).OriginalDataObject.NODENAME : "";
                        currBOMStruct.name = nodeName;
                        if ((activenode.Nodes[i] as FileItemNode).IsAssembly)
                        {
                            currBOMStruct.isAssembly = true;
                        }
                        else
                        {
                            currBOMStruct.isAssembly = false;
                        }
                        currBOMStruct.level = currentLevel;
                        currBOMStruct.nodes = new List<FileItemNode>();
                        currBOMStruct.nodes.Add(activenode.Nodes[i] as FileItemNode);
                        l_BOMList.Add(currBOMStruct);
                        // The recursion happens only when a new row was added. A repeated
                        // subassembly at the same level is counted once more, but its children are
                        // not listed again under it.
                        if ((activenode.Nodes[i] as FileItemNode).IsAssembly == true)
                        {
                            GetIndentedBOMStructure(activenode.Nodes[i] as DRARINIXTreeNode, currentLevel + 1, l_BOMList);
                        }
                    }
                }               
            }
        }
        /// <summary>
        /// This method computes the Number of parts and unique ocunt of parts that are
        /// to be built
        /// </summary>
        /// <param name="TotalParts"></param>
        /// <param name="UniqueParts"></param>
        public static void GetTotalUniquePartsIntended(DRARINIXTreeNode node, List<BOMStruct> l_BOMList, ref int TotalParts, ref int UniqueParts)
        {
            // TotalParts is overwritten, but UniqueParts is only added to, so the caller must set
            // it to 0 first. The total comes from the tree, while the unique count comes from the
            // list.
            TotalParts = GetTotalNoofPartsIntended(node);
            for (int i = 0; i < l_BOMList.Count; i++)
            {
                BOMStruct currBOMStruct = l_BOMList[i];
                if (currBOMStruct.isAssembly)
                {
                    continue;
                }
                bool bfound = false;
                // A part counts as unique only if no earlier row has the same name, so a part
                // listed at several levels in an indented BOM is counted once. For example, the
                // rows bolt at level 1, bolt at level 2 and nut give 2.
                for (int j = 0; j < i; j++)
                {
                    BOMStruct prevBOMStruct = l_BOMList[j];
                    // isAssembly is always false here, because assemblies were skipped above, so
                    // only part rows match.
                    if (prevBOMStruct.name.CompareTo(currBOMStruct.name) == 0 && currBOMStruct.isAssembly == prevBOMStruct.isAssembly)
                    {
                        bfound = true;
                        break;
                    }
                }
                if (!bfound)
                {
                    UniqueParts = UniqueParts + 1;
                }
            }
        }
        /// <summary>
        /// This method computes the number of parts and unique count of parts that are finished
        /// ie they are already built
        /// </summary>
        /// <param name="TotalParts"></param>
        /// <param name="UniqueParts"></param>
        public static void GetTotalUniquePartsBOM(DRARINIXTreeNode node, List<BOMStruct> l_BOMList, ref int TotalParts, ref int UniqueParts)
        {
            // Both ref values are added to rather than reset, so the caller must start them at 0.
            // The node parameter is not used.
            foreach (BOMStruct currBOMStruct in l_BOMList)
            {
                if (!currBOMStruct.isAssembly)
                {
                    UniqueParts = UniqueParts + 1;
                    TotalParts = TotalParts + currBOMStruct.count;
                }
            }
        }
        /// <summary>
        /// This method recurses through the assembly tree to determine the number of parts
        /// </summary>
        /// <param name="activenode"></param>
        /// <returns></returns>
        public static int GetTotalNoofPartsIntended(DRARINIXTreeNode activenode)
        {
            int count = 0;
            // Only leaf parts are counted, and every occurrence counts. An assembly adds the
            // counts of its children but never counts itself.
            for (int i = 0; i < activenode.Nodes.Count; i++)
            {
                FileItemNode iNode = activenode.Nodes[i] as FileItemNode;
                //check if node is blank node
                if (iNode == null || iNode.ISBLANK == -1)
                {
                    continue;
                }
                // End of issue
                if ((activenode.Nodes[i] as FileItemNode).IsAssembly)
                {
                    count = count + GetTotalNoofPartsIntended(activenode.Nodes[i] as DRARINIXTreeNode);
                }
                else
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// This method determines if the part is already in this list. If yes the count is incremented 
        /// by 1.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static bool isAvailableInBOMList(DRARINIXTreeNode node, List<BOMStruct> l_BOMList)
        {
            bool bfind = false;
            for (int i = 0; i < l_BOMList.Count; i++)
            {
                BOMStruct currBOMStruct = l_BOMList[i];
                // This applies no break, so every matching row is incremented. In practice only
                // one row per name and assembly flag exists, because a new row is added only when
                // no match is found.
                if (currBOMStruct.name.CompareTo(node.OriginalDataObject.NODENAME) == 0 && currBOMStruct.isAssembly == (node as FileItemNode).IsAssembly)
                {
                    currBOMStruct.count = currBOMStruct.count + 1;
                    currBOMStruct.nodes.Add(node as FileItemNode);
                    // BOMStruct is written back by index, which matters if it is a value type:
                    // without this store, the count change would be made on a copy and lost.
                    l_BOMList[i] = currBOMStruct;
                    bfind = true;
                }
            }
            return bfind;
        }
        /// <summary>
        /// THis method determines if the part with the level in question is already present
        /// in the BOM.If yes the count is incremented by 1.
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="currentLevel"></param>
        /// <returns></returns>
        public static bool isAvailableInBOMList(DRARINIXTreeNode currentNode, int currentLevel, List<BOMStruct> l_BOMList)
        {
            bool bfind = false;
            if (currentNode != null)
            {
                // This assumes the node's parent is a DRARINIXTreeNode; a top-level node with no
                // such parent would fail here.
                string parentNodeNName = (currentNode.Parent as DRARINIX.MelveTor.DRARINIXTreeNode).OriginalDataObject.NODENAME;
                int startIndex = 0;
                //This loop finds the parents node index
                for (int i = l_BOMList.Count - 1; i >= 0; i--)
                {
                    BOMStruct prevBOMStruct = l_BOMList[i];
                    if (prevBOMStruct.isAssembly)
                    {
                        if (prevBOMStruct.name.CompareTo(parentNodeNName) == 0)
                        {
                            startIndex = i;
                            break;
                        }
                    }
                }
                //This loop searches for the given node in the list after its's parent index.
                for (int i = startIndex; i < l_BOMList.Count; i++)
                {
                    BOMStruct currBOMStruct = l_BOMList[i];
                    // Matches on name, level and assembly flag together, so the same part at two
                    // depths stays as two separate rows. The scan starts at the last assembly row
                    // named like the parent, so a repeat under a different parent assembly gets
                    // its own row.
                    if (currBOMStruct.name.CompareTo(currentNode.OriginalDataObject.NODENAME) == 0 && currBOMStruct.level == currentLevel && currBOMStruct.isAssembly == (currentNode as FileItemNode).IsAssembly)
                    {
                        currBOMStruct.count = currBOMStruct.count + 1;
                        currBOMStruct.nodes.Add(currentNode as FileItemNode);
                        // The row is written back for the same reason as in the flat lookup, so
                        // the count change reaches the list.
                        l_BOMList[i] = currBOMStruct;
                        bfind = true;
                        break;
                    }
                }
            }
            return bfind;
        }

        /// <summary>
        /// Gets modified document name.
        /// </summary>
        /// <param name="docName">Name of the document.</param>
        /// <param name="sourceFileName">The source file name.</param>
        public static string GetModifiedDocumentName(ref string docName, ref string sourceFileName)
        {
            // A null docName returns null rather than an empty string.
            if (docName == null)
                return null;

            // modifiedDocName is the return result.
            string modifiedDocName = string.Empty;

            // 1. determine source file type is .prt or .asm.
            // 2. if true, replace '.' w/ '_' for the extension part only
            // 3. if false, replace any '.' w/ '_'

            int dotIndex = 0; // the index of '.' in the file name string.

            bool isProEngineer = false;
            bool isPart = false;
            if (sourceFileName != null)
            {
                // isPart is set by this call only when the source name is given; otherwise the
                // generic last-dot rule below applies.
                isProEngineer = FileDialogs.IsProEngineerFile(sourceFileName, ref isPart);
            }

            if (isProEngineer == true)
            {
                string lowDocName = docName.ToLower();
                if (isPart == true)
                {
                    // The search is done in a lower-case copy, so ".PRT" matches too. The index
                    // still fits the original docName because ToLower keeps the length the same.
                    // For Pro/ENGINEER names, everything from the last ".prt" or ".asm" onward
                    // counts as the extension, which also covers version suffixes such as
                    // "a.prt.3" becoming "a_prt_3".
                    dotIndex = lowDocName.LastIndexOf(".prt");
                }
                else
                {
                    dotIndex = lowDocName.LastIndexOf(".asm");
                }
            }
            else
            {
                // if source filename is not proe, then dot is the last one in the doc name.
                dotIndex = docName.LastIndexOf('.');
            }

            // When there is no dot, or the dot is at position 0 (for example ".asm"), the name is
            // returned unchanged. This is because "> 0" excludes index 0 as well as -1.
            if (dotIndex > 0)
            {
                // extension.
                string ext = docName.Remove(0, dotIndex);
                // Every dot in the extension part is replaced, so "gear.prt.12" becomes
                // "gear_prt_12" while dots before dotIndex stay.
                ext = ext.Replace(".", "_");

                // the file name part.
                string file = docName.Remove(dotIndex);

                // concat back.
                modifiedDocName = file + ext;
            }
            else
            {
                modifiedDocName = docName;
            }

            return modifiedDocName;
        }

        /// <summary>
        /// Stops the ParasolidKernel session if the document is a 3D Document. 
        /// </summary>
        /// <param name="documentList">List of documents</param>
        /// <param name="CurrentDocument">Current Document being Closed</param>
        public static void StopDocPSSesion(ArrayList documentList, IDocument CurrentDocument)
        {
            if (documentList != null && documentList.Count > 0)
            {
                bool bDocList3D = false;

                short documentType = 0;
                foreach (IDocument currDoc in documentList)
                {
                    // The document being closed is skipped, so the session stops only when no
                    // other open document still needs Parasolid.
                    if(currDoc == CurrentDocument) continue;

                    documentType = currDoc.GetDocumentType();
                    if (documentType == DOCUMENTTYPE.CAD3D ||
                        documentType == DOCUMENTTYPE.MODELCOMPARE ||
                        documentType == DOCUMENTTYPE.POINTCLOUD ||
                        documentType == DOCUMENTTYPE.BATCH ||
                        documentType == DOCUMENTTYPE.TESSELATION )
                    {
                        bDocList3D = true;
                        break;
                    }
                }

                if (!bDocList3D)
                {
                    DRARINIX.Drivers.ParasolidKernel.StopSession();
                }
            }
        }

        /// <summary>
        /// Clears the GL listbase.
        /// </summary>
        /// <param name="documentList">List of documents.</param>
        /// <param name="CurrentDocument">Current Document being Closed.</param>
        public static void ClearGLListBase(ArrayList documentList, IDocument CurrentDocument)
        {
            if (documentList != null && documentList.Count > 0)
            {
                bool bDocList3D = false;

                short documentType = 0;
                foreach (IDocument currDoc in documentList)
                {
                    if (currDoc == CurrentDocument) continue;

                    documentType = currDoc.GetDocumentType();
                    // This list differs from the one in StopDocPSSesion. Here LARGEASSEMBLY and
                    // HIERARCHY also keep the display lists alive, while BATCH does not.
                    if (documentType == DOCUMENTTYPE.CAD3D ||
                        documentType == DOCUMENTTYPE.MODELCOMPARE ||
                        documentType == DOCUMENTTYPE.POINTCLOUD ||
                        documentType == DOCUMENTTYPE.TESSELATION ||
                        documentType == DOCUMENTTYPE.LARGEASSEMBLY ||
                        documentType == DOCUMENTTYPE.HIERARCHY )
                    {
                        bDocList3D = true;
                        break;
                    }
                }

                if (!bDocList3D)
                {
                    //clear the cache
                    UniqueIDGenerator.ResetUniqueTags();

                    if (GlUtility.GL_2D_LISTBASE > 0)
                    {
                        // Each list base covers a block of 256 display lists, and the whole block
                        // is freed. The base values are then set to 0, so a second call deletes
                        // nothing.
                        gl.DeleteLists((uint)GlUtility.GL_2D_LISTBASE, 256);
                    }

                    if (GlUtility.GL_3D_LISTBASE > 0)
                    {
                        gl.DeleteLists((uint)GlUtility.GL_3D_LISTBASE, 256);
                    }

                    GlUtility.GL_2D_LISTBASE = 0;
                    GlUtility.GL_3D_LISTBASE = 0;
                }
            }
        }
        /// <summary>
        /// This method determines if a file item node exists in the tree.
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        public static bool IsFileItemNodeExist(DRARINIXTree tree)
        {
            bool isExist = false;
            if (tree != null)
            {
                // Only the first root node is inspected, and tree.Nodes[0] assumes the tree has at
                // least one root.
                if (tree.Nodes[0] is DRARINIXTreeNode)
                {
                    if ((tree.Nodes[0] as DRARINIXTreeNode).Nodes.Count != 0)
                    {
                        foreach (UltraTreeNode Node in (tree.Nodes[0] as DRARINIXTreeNode).Nodes)
                        {
                            if (Node is FileItemNode)
                            {
                                isExist = true;
                                break;
                            }
                        }

                    }
                }
            }
            return isExist;
        }

        /// <summary>
        /// Draw image from display control during print process.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintPageEventArgs"/> instance containing the event data.</param>
        /// <param name="dispCtrl">The display ctrl.</param>
        public static void DrawPrintDocument(
                object sender, 
                PrintPageEventArgs e, 
                OpenGlDisplayControl dispCtrl)
        {
            // Get the vivew window image.
            Image image = null;
            if (dispCtrl != null)
            {
                // The display is refreshed before the capture, so the printed bitmap shows the
                // current view.
                dispCtrl.RefreshDisplay();          // Refresh first.
                image = dispCtrl.GetDocumentBitMap();      // Sync get.
            }

            if (image == null)
                return;

            // WXH of the image.
            int iWidth = image.Width;
            int iHeight = image.Height;

            // An image that fits is printed at its own size, centred in the margins. For example,
            // a 400x300 image in 800x600 margins is offset by (200,150).
            if (iWidth <= e.MarginBounds.Width && iHeight <= e.MarginBounds.Height)
            {
                int clientWidthOffset = (e.MarginBounds.Width - iWidth) / 2;
                int clientHeightOffset = (e.MarginBounds.Height - iHeight) / 2;
                
                e.Graphics.DrawImage(image, 
                    e.MarginBounds.X + clientWidthOffset,
                    e.MarginBounds.Y + clientHeightOffset,
                    iWidth,
                    iHeight);

                image.Dispose();
                return;
            }

            // if image width greater than margin bound and the width-scaled height fits.
            if (iWidth > e.MarginBounds.Width &&
                (long)iHeight * e.MarginBounds.Width <= (long)e.MarginBounds.Height * iWidth)
            {
                // The image is scaled to the margin width while keeping its aspect ratio. For
                // example, 1600x800 in 800x1000 margins gives a height of 400 and a vertical
                // offset of 300. Images relatively taller than the margins use the height branch.
                int adjHeight = Convert.ToInt32((double)iHeight / (double)iWidth * e.MarginBounds.Width);
                int clientHeightOffset = (e.MarginBounds.Height - adjHeight) / 2;
                
                e.Graphics.DrawImage(image, 
                    e.MarginBounds.X,
                    e.MarginBounds.Y + clientHeightOffset,
                    e.MarginBounds.Width,
                    adjHeight);

                image.Dispose();
                return;
            }

            // if image height greater than margin bound.
            if (iHeight > e.MarginBounds.Height)
            {
                // This is reached when the height is the limiting side, so the image
                // is scaled to the margin height and centred horizontally.
                int adjWidth = Convert.ToInt32((double)iWidth / (double)iHeight * e.MarginBounds.Height);
                int clientWidthOffset = (e.MarginBounds.Width - adjWidth) / 2;

                e.Graphics.DrawImage(image,
                    e.MarginBounds.X + clientWidthOffset,
                    e.MarginBounds.Y,
                    adjWidth,
                    e.MarginBounds.Height);

                image.Dispose();
                return;
            }
        }

        /// <summary>
        /// Clears all Selected Nodes of the Tree
        /// </summary>
        /// <param name="tree">A LorlaLio.CCETRee object</param>
        public static void ClearSelectedTreeNodes(DRARINIXTree tree)
        {
            if (tree.SelectedNodes.Count > 0)
            {
                // AfterSelect is turned off while the selection is cleared, so handlers do not run
                // for each node removed. It is turned back on only if it was on before.
                bool suspend = tree.EventManager.IsEnabled(TreeEventIds.AfterSelect);
                if (suspend)
                {
                    tree.EventManager.SetEnabled(TreeEventIds.AfterSelect, false);
                }

                tree.SelectedNodes.Clear();
                tree.Override.ResetActiveNodeAppearance();

                if (suspend)
                {
                    tree.EventManager.SetEnabled(TreeEventIds.AfterSelect, suspend);
                }
            }
        }

        /// <summary>
        /// This method checks whether the selected node is PseudoComponent.
        /// </summary>
        /// <param name="selNode">Selected node</param>
        /// <returns>bool</returns>
        public static bool CheckIfPsuedoComponent(FileItemNode selNode, ref FileItemNode nonPseudoParentNode)
        {
            StringCollection pseudoComponent = null;
            VALUE_TYPE pseudoVal = VALUE_TYPE.VT_BOOLEAN;
            // The property is read as a string list, and the node counts as pseudo only when the
            // first value is exactly lower-case "true".
            bool getData = selNode.OriginalDataObject.GetPropertyData(PROPERTY.PSUEDO_COMPONENT, ref pseudoComponent, ref pseudoVal);
            bool isPsuedo = false;
            if (getData && pseudoComponent.Count > 0 && string.Compare(pseudoComponent[0], "true")==0)
            {
                isPsuedo = true;
                // The returned instance name is ignored here; only the ref node is used.
                GetNonPseudoNodeName(selNode, ref nonPseudoParentNode);
            }

            return isPsuedo;
        }

        /// <summary>
        /// This method finds the position path of the Subassembly for Pseudo Component
        /// </summary>
        /// <param name="pseudoNode"></param>
        /// <returns></returns>
        public static string GetNonPseudoNodeName(FileItemNode pseudoNode, ref FileItemNode nonPseudoNode)
        {
            FileItemNode parentItem = pseudoNode.Parent as FileItemNode;
            if (parentItem == null)
                return string.Empty;

            string instanceName = string.Empty;
            // The walk goes up past pseudo parents until it reaches the first non-pseudo
            // FileItemNode.
            while (parentItem != null)
            {
                // get the pseudoComponent property.
                StringCollection pseudoComponent = null;
                VALUE_TYPE pseudoVal = VALUE_TYPE.VT_BOOLEAN;
                parentItem.OriginalDataObject.GetPropertyData(PROPERTY.PSUEDO_COMPONENT, ref pseudoComponent, ref pseudoVal);

                if ((pseudoComponent != null) && (pseudoComponent.Count > 0) && string.Compare(pseudoComponent[0], "true") == 0)
                {
                    // get its parent
                    FileItemNode tryParent = parentItem.Parent as FileItemNode;

                    // if null, exit
                    if (tryParent == null)
                        break;

                    // otherwise continue,
                    parentItem = tryParent;

                }
                else
                {
                    // this is the parent.
                    instanceName = parentItem.INSTANCENAME;
                    break;
                }
            }
            // The ref node is set only when the ancestor has an instance name; otherwise the
            // caller's value is kept.
            if (parentItem != null && !string.IsNullOrEmpty(instanceName))
            {
                //ref the node
                nonPseudoNode = parentItem;
            }   

            return instanceName;
        }

    }
}
