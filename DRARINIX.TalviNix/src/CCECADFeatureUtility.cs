/*
 * Static helpers for a CAD feature plug-in that work on a model tree of file, folder, entity and
 * tessellation nodes, and on Parasolid bodies, faces and edges. Mass, volume and surface-area
 * totals come from recursive walkers that start at a file node, descend through folders and add
 * each body's values into ref accumulators owned by the caller, so callers must zero those before
 * the first call. Feature searches call the Parasolid kernel directly to find blends, hole
 * details, face offsets and connected face sets. Kernel-allocated arrays and result structs are
 * released after use, and FindCavityVolume rolls the model back to a pmark once it has measured.
 * Holes are described either as one CSV row or as label/value pairs in a dictionary;
 * GetHoleInfoForDisplaying builds them from the type, location, direction and per-type dimension
 * helpers, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.DraveTia;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.DisplayUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win.UltraWinTree;
using PLMComponents.Parasolid.PK_.Unsafe;
using UnifiedInterop;


namespace DRARINIX.TalviNix
{
    /// <summary>
    /// This class will contain all the utility fecilities for the CCECADFeature Plugin
    /// </summary>
    public static class CCECADFeatureUtility
    {
        #region OGL

        /// <summary>
        /// This method will convert the array of coordinates into coordinate string
        /// In this method the values will always displayed in SI unit 
        /// This will use a pre set value of the conversion factor
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static string GetCoordinateAsString(double[] coord, double ConvFactor, int Precision)
        {
            // The three components are concatenated into one string. The result always has exactly
            // two ", " separators and no leading or trailing separator.
            string strReturn = "";
            // Only indices 0 to 2 are read, so extra elements are ignored. An array shorter than
            // three elements throws IndexOutOfRangeException.
            for (int i = 0; i < 3; ++i)
            {
                // Each component is multiplied by the caller's factor before rounding. For
                // example, {1.5, 2, 0.25} with a factor of 10 becomes the values 15, 20 and 2.5,
                // and each is then formatted to Precision digits by UnitConvert.
                double value = coord[i] * ConvFactor;
                strReturn += UnitConvert.GetRoundedValueAsString(value, Precision);
                // The separator is added after components 0 and 1 only, giving "x, y, z". A quoted
                // CSV field therefore has to wrap this text, because the separator itself contains
                // commas.
                if (i != 2)
                    strReturn += ", ";
            }

            return strReturn;
        }

        /// <summary>
        /// Same layout as GetCoordinateAsString, but no conversion factor is applied. The
        /// components of a direction appear as stored, rounded only to Precision.
        /// </summary>
        public static string GetDirectionAsString(double[] coord, int Precision)
        {
            string strReturn = "";
            for (int i = 0; i < 3; ++i)
            {
                // The raw component is used unchanged. Scaling a direction by a length factor
                // would change its printed values without changing what it points along.
                double value = coord[i];
                strReturn += UnitConvert.GetRoundedValueAsString(value, Precision);
                if (i != 2)
                    strReturn += ", ";
            }

            return strReturn;
        }

        #endregion

        #region Compute/Compare Geometrical Properties

        /// <summary>
        /// Computes the total mass and volume of the file item node
        /// If there is set the body density of the tesselation items will be accounted for
        /// </summary>
        /// <param name="l_dVolume"></param>
        /// <param name="l_dMass"></param>
        /// <param name="l_dSurfaceArea"></param>
        /// <param name="material"></param>
        /// <returns></returns>
        public static bool ComputeMassAndVolumeofFileItem(UnifiedInterop.ITreeNode fNode, ref double l_dVolume,
            ref double l_dMass, ref double l_dSurfaceArea, ref string material, ref bool l_bMatSet2All,
            string applicationName, bool IsDensity)
        {
            // The direct cast throws InvalidCastException if fNode is not a FileItemNode, so
            // callers must pass file nodes only. Assemblies accumulate nothing themselves; they
            // only forward to their parts.
            if (((FileItemNode) fNode).IsAssembly)
            {
                // Assembly children are walked in index order. A child that is not a FileItemNode
                // is skipped silently by the 'as' cast.
                for (int i = 0; i < fNode.GetChildCount(); i++)
                {
                    FileItemNode FileItemNode = ((FileItemNode) fNode).GetChild(i) as FileItemNode;
                    // Excluded children are skipped before recursing, so an excluded sub-assembly
                    // hides its whole subtree from the totals.
                    if (FileItemNode != null && !(FileItemNode.ExcludedState))
                    {
                        // The recursive call adds into the same ref totals and material flag, and
                        // its bool result is ignored. An assembly therefore returns true even when
                        // every part below it was excluded.
                        ComputeMassAndVolumeofFileItem(FileItemNode, ref l_dVolume, ref l_dMass, ref l_dSurfaceArea,
                            ref material,
                            ref l_bMatSet2All, applicationName, IsDensity);
                    }
                }
            }
            else
            {
                // A part that is itself excluded returns false before anything is added, leaving
                // all accumulators and the material values untouched.
                if (fNode is FileItemNode && ((fNode as FileItemNode).ExcludedState))
                    return false;

                // The literal "Not Set" clears the all-parts-have-material flag, and that flag is
                // never set back to true here. Otherwise the material name overwrites the ref
                // string, so after a walk it holds the name from the last part visited that had a
                // material.
                if (string.Compare(((FileItemNode) fNode).GetMaterialProperty(), "Not Set") == 0)
                    l_bMatSet2All = false;
                else
                    material = ((FileItemNode) fNode).GetMaterialProperty();

                // Direct children of a part are dispatched by node type. Entity, tessellation and
                // folder nodes contribute; any other type, or a child that is not a
                // DRARINIXTreeNode, adds nothing.
                for (int i = 0; i < ((FileItemNode) fNode).GetChildCount(); i++)
                {
                    DRARINIXTreeNode childTreeNode = ((FileItemNode) fNode).GetChild(i) as DRARINIXTreeNode;
                    if (childTreeNode != null)
                        switch (childTreeNode.GetNodeType())
                        {
                            // Entity nodes are measured through the Parasolid body properties in
                            // ComputeMassAndVolumeofEntityItem.
                            case NODETYPE.ENTITY:
                                {
                                    ComputeMassAndVolumeofEntityItem(childTreeNode, ref l_dVolume, ref l_dMass,
                                        ref l_dSurfaceArea, IsDensity);
                                    break;
                                }
                            // The three tessellation kinds share one handler, which reads volume
                            // and area that the tessellation node has already computed.
                            case NODETYPE.SOLID_TESSELATION:
                            case NODETYPE.SHEET_TESSELATION:
                            case NODETYPE.WALL_TESSELATION:
                                {
                                    ComputeMassAndVolumeofTesselationItem(childTreeNode as TesselationItemNode,
                                        ref l_dVolume, ref l_dMass, ref l_dSurfaceArea, IsDensity);
                                    break;
                                }
                            // Folders are walked recursively with the same dispatch, so nesting
                            // depth does not limit what is counted.
                            case NODETYPE.FOLDER:
                                {
                                    ComputeMassAndVolumeofFolderItem(childTreeNode as FolderItemNode, ref l_dVolume,
                                        ref l_dMass,
                                        ref l_dSurfaceArea, IsDensity);
                                    break;
                                }
                        }
                }
            }
            // True only says the node was not an excluded part. It does not report whether any
            // child actually added to the totals.
            return true;
        }

        /// <summary>
        /// Computes the total mass and volume of the tesselation item
        /// </summary>
        /// <param name="tessNode"></param>
        /// <param name="l_dVolume"></param>
        /// <param name="l_dMass"></param>
        /// <param name="l_dSurfaceArea"></param>
        /// <returns></returns>
        public static bool ComputeMassAndVolumeofTesselationItem(TesselationItemNode tessNode,
            ref double l_dVolume, ref double l_dMass,
            ref double l_dSurfaceArea, bool IsDensity)
        {
            // Both values come precomputed from the tessellation node. Nothing here checks that
            // they are non-negative.
            double vol = tessNode.GetTotalEnclosedVolume();
            double area = tessNode.GetTotalSurfaceArea();

            // Volume and area are added even when density is not used, so the volume and area
            // totals stay consistent whatever IsDensity is.
            l_dVolume += vol;
            l_dSurfaceArea += area;

            // Mass is only accumulated when the caller asks for density; otherwise l_dMass is left
            // exactly as passed in.
            if (IsDensity)
            {
                // The density comes from the node's direct parent cast as FileItemNode. Mass is
                // density times this item's volume, for example 7.85 × 2.0 = 15.7 in whatever
                // units the density and volume carry.
                var fileNode = ((DRARINIXTreeNode) tessNode).Parent as FileItemNode;
                l_dMass += Convert.ToDouble(fileNode.GetMaterialDensity()) * vol;
            }
            return true;
        }

        /// <summary>
        /// Computes the total mass and volume of the folder item
        /// </summary>
        /// <param name="folderNode"></param>
        /// <param name="l_dVolume"></param>
        /// <param name="l_dMass"></param>
        /// <param name="l_dSurfaceArea"></param>
        /// <returns></returns>
        public static bool ComputeMassAndVolumeofFolderItem(FolderItemNode folderNode, ref double l_dVolume,
            ref double l_dMass, ref double l_dSurfaceArea, bool IsDensity)
        {
            // Children are walked by index and each one is routed by node type exactly as in the
            // file-level walker, so folders and parts apply the same contribution rules.
            for (int i = 0; i < ((DRARINIXTreeNode) folderNode).GetChildCount(); ++i)
            {
                DRARINIXTreeNode subTreeNode = ((DRARINIXTreeNode) folderNode).GetChild(i) as DRARINIXTreeNode;
                if (subTreeNode != null)
                    switch (subTreeNode.GetNodeType())
                    {
                        case NODETYPE.ENTITY:
                            {
                                ComputeMassAndVolumeofEntityItem(subTreeNode, ref l_dVolume, ref l_dMass,
                                    ref l_dSurfaceArea, IsDensity);
                                break;
                            }
                        case NODETYPE.SOLID_TESSELATION:
                        case NODETYPE.SHEET_TESSELATION:
                        case NODETYPE.WALL_TESSELATION:
                            {
                                ComputeMassAndVolumeofTesselationItem(subTreeNode as TesselationItemNode,
                                    ref l_dVolume, ref l_dMass, ref l_dSurfaceArea, IsDensity);
                                break;
                            }
                        // Recursion into a subfolder keeps adding into the same ref totals, so the
                        // order of traversal does not change the sums.
                        case NODETYPE.FOLDER:
                            {
                                ComputeMassAndVolumeofFolderItem(subTreeNode as FolderItemNode, ref l_dVolume,
                                    ref l_dMass,
                                    ref l_dSurfaceArea, IsDensity);
                                break;
                            }
                    }
            }
            // Always true. A folder with no measurable children leaves the totals unchanged.
            return true;
        }

        #endregion

        #region Support Tree Functions      

        /// <summary>
        /// Collects the FileItemNodes from the tree
        /// </summary>
        /// <param name="rootTreeNode"></param>
        /// <param name="FileItemNodeList"></param>
        public static void CollectFileItemNodesFromTree(DRARINIXTreeNode rootTreeNode, ArrayList FileItemNodeList)
        {
            // The filter list holds only the FILE type, so only file nodes come back from the tree
            // search.
            List<UnifiedInterop.NODETYPE> nodeTypes = new List<UnifiedInterop.NODETYPE>(1);
            nodeTypes.Add(UnifiedInterop.NODETYPE.FILE);

            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> map = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();

            // Matches are collected as the keys of the dictionary, so a node appears at most once
            // in the output even if the search reaches it twice.
            rootTreeNode.GetNodesOfTypes(nodeTypes, true, ref map);
            nodeTypes.Clear();

            // Results are appended; the caller's list is not cleared first, so repeated calls
            // accumulate entries. Their order is the dictionary's enumeration order.
            foreach (DRARINIXTreeNode fileItemNode in map.Keys)
            {
                FileItemNodeList.Add(fileItemNode);
            }

            // Clearing the temporary map and filter has no effect on the nodes already copied into
            // the caller's list.
            map.Clear();
        }

        /// <summary>
        /// Collects the CsysItemNodes from the tree
        /// </summary>
        /// <param name="CsysNodeList"></param>
        public static void CollectCsysNodesFromTree(DRARINIXTreeNode rootNode, ArrayList CsysList)
        {
            // The same search pattern as CollectFileItemNodesFromTree, filtered to CSYS nodes
            // only.
            List<UnifiedInterop.NODETYPE> nodeTypes = new List<UnifiedInterop.NODETYPE>(1);
            nodeTypes.Add(UnifiedInterop.NODETYPE.CSYS);

            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> map = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();

            rootNode.GetNodesOfTypes(nodeTypes, true, ref map);
            nodeTypes.Clear();

            // Found coordinate-system nodes are appended to CsysList without clearing it first.
            foreach (DRARINIXTreeNode CsysNode in map.Keys)
            {
                CsysList.Add(CsysNode);
            }

            map.Clear();
        }

        /// <summary>
        /// Create a new document of a given type.
        /// This method is to be used only within the scope of this class.
        /// </summary>
        internal static Document CreateNewDocument(DocumentBase SourceDocument, DRARINIXTreeNode node, string fileName)
        {
            // Returns a new in-memory 3D CAD document created by the source document's
            // application, or null if the application returns nothing or something that is not a
            // Document.
            Document result = null;


            // CreateDocument receives its arguments as an object array: the file name first, then
            // the IN_MEMORY state, so the document is not tied to a file on disk.
            object[] obj = new object[2];
            obj[0] = fileName;
            obj[1] = DOCUMENTSTATE.IN_MEMORY;
            result = SourceDocument.MainApplication.CreateDocument(DOCUMENTTYPE.CAD3D, obj) as Document;
            // The 'as' cast yields null both when creation fails and when a different document
            // type comes back, and both cases return null to the caller.
            if (result == null)
            {
                return null;
            }


            return result;
        }

        #endregion

        #region Size and alignment properties
        /// <summary>
        /// Gets the Length, width and height of the bounding box.
        /// </summary>
        /// <param name="m_BoundingBox"></param>
        /// <param name="m_Length"></param>
        /// <param name="m_Width"></param>
        /// <param name="m_Height"></param>
        /// <param name="m_BBCenter"></param>
        public static void GetboundingBoxLength(Box3D m_BoundingBox, ref double m_Length, ref double m_Width,
            ref double m_Height, double[] m_BBCenter)
        {
            // The Bounding box is interested with those bodies which come under the parent assembly.
            //Use the bottom face which is perpendicular to Z axis to find out Length and Height 
            double[] PointA = new double[3];
            double[] PointB = new double[3];
            double MaxLength = 0.0;

            // Length is the X extent, measured between two corners that differ only in x: |xmax -
            // xmin|. MaxLength tracks the largest of the three extents so that a zero extent can
            // be replaced afterwards.
            PointA[0] = m_BoundingBox.xmin;
            PointA[1] = m_BoundingBox.ymax;
            PointA[2] = m_BoundingBox.zmax;
            PointB[0] = m_BoundingBox.xmax;
            PointB[1] = m_BoundingBox.ymax;
            PointB[2] = m_BoundingBox.zmax;
            // Because the points differ along one axis only, the distance equals the absolute
            // extent on that axis.
            m_Length = Vector.Distance(PointA, PointB);
            if (m_Length > MaxLength)
                MaxLength = m_Length;

            // Width is the Y extent, measured between two corners that differ only in y.
            PointA[0] = m_BoundingBox.xmax;
            PointA[1] = m_BoundingBox.ymin;
            PointA[2] = m_BoundingBox.zmax;
            PointB[0] = m_BoundingBox.xmax;
            PointB[1] = m_BoundingBox.ymax;
            PointB[2] = m_BoundingBox.zmax;
            m_Width = Vector.Distance(PointA, PointB);
            if (m_Width > MaxLength)
                MaxLength = m_Width;

            // Height is the Z extent, measured between two corners that differ only in z.
            PointA[0] = m_BoundingBox.xmax;
            PointA[1] = m_BoundingBox.ymax;
            PointA[2] = m_BoundingBox.zmin;
            PointB[0] = m_BoundingBox.xmax;
            PointB[1] = m_BoundingBox.ymax;
            PointB[2] = m_BoundingBox.zmax;
            m_Height = Vector.Distance(PointA, PointB);
            if (m_Height > MaxLength)
                MaxLength = m_Height;

            //if h/l/w is zero then we will make it to one fourth of the max value
            if (m_Height == 0)
                m_Height = MaxLength/4;
            // A flat box gets a nominal thickness. For example, with extents 8, 4 and 0, MaxLength
            // is 8 and the zero height becomes 2. If all three are zero, MaxLength is 0 and they
            // all stay 0.
            if (m_Length == 0)
                m_Length = MaxLength/4;
            if (m_Width == 0)
                m_Width = MaxLength/4;


            // Check for the diagonal elements for the Z-axis
            PointA[0] = m_BoundingBox.xmax;
            PointA[1] = m_BoundingBox.ymax;
            PointA[2] = m_BoundingBox.zmax;
            PointB[0] = m_BoundingBox.xmin;
            PointB[1] = m_BoundingBox.ymin;
            PointB[2] = m_BoundingBox.zmin;
            Vector.Distance(PointA, PointB);
            // The center is min plus half of each dimension after the zero-replacement step. For a
            // box from (0,0,0) to (8,4,0) that gives (4, 2, 1), not z = 0. m_BBCenter must be
            // allocated by the caller with at least three elements.
            m_BBCenter[0] = m_BoundingBox.xmin + (m_Length/2.0f);
            m_BBCenter[1] = m_BoundingBox.ymin + (m_Width/2.0f);
            m_BBCenter[2] = m_BoundingBox.zmin + (m_Height/2.0f);
            // Only the local references are dropped; the caller's center array keeps the values
            // written above.
            PointA = null;
            PointB = null;
        }

        #endregion

        #region Hit Testing Resolution Functions

        /// <summary>
        /// This method determines whether otherNode is a child of
        /// the parentNode in the tree structure
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="otherNode"></param>
        /// <param name="CurrentDocument"></param>
        /// <returns></returns>
        public static bool IsChild(DRARINIXTreeNode parentNode, DRARINIXTreeNode otherNode, CADDocumentBase CurrentDocument)
        {
            // The first top-level node of the document's tree is treated as the root. If
            // parentNode is that root, every node counts as its child.
            DRARINIXTreeNode treeRootNode = CurrentDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
            // This test comes before any walk, so for the root the answer is true even when
            // otherNode is the root itself or belongs to another branch.
            if (treeRootNode == parentNode)
            {
                return true;
            }

            // Otherwise check whether the node passed in is a child
            if (parentNode == otherNode)
            {
                // A node counts as its own child, so IsChild(n, n, doc) is true.
                return true;
            }

            // The walk stops without checking the root's direct children. A node sitting directly
            // under the root is never reported as a child of another top-level node.
            if (otherNode.Parent == null || treeRootNode == otherNode.Parent)
                return false;

            // The walk climbs one parent per call. For a chain Root > A > B > C, IsChild(A, C)
            // checks C, then B, then finds B's parent A equal to parentNode on the next call and
            // returns true.
            return IsChild(parentNode, (DRARINIXTreeNode) otherNode.Parent, CurrentDocument);
        }

        #endregion

        #region Tree Helper Functions

        /// <summary>
        /// Clears the tree's selection without raising AfterSelect for each node that gets
        /// deselected.
        /// </summary>
        public static void ClearSelectedTreeNodes(DRARINIXTree tree)
        {
            // If nothing is selected, the method does nothing: it neither touches the event
            // manager nor resets the appearance.
            if (tree.SelectedNodes.Count > 0)
            {
                //IsEnabled (UltraTreeEventIds.AfterSelect) might return true because we disable events by disabling event manager.
                bool enabled = tree.EventManager.IsEnabled(TreeEventIds.AfterSelect);
                //prevent AfterSelect event from being fired because it will cause the
                //tree to be updated. Note that the selected nodes collection varies in size any time a node has
                //been selected or unselected... Even in a multiselected state the nodes
                //collection will have nodes inside of it.
                if (enabled)
                    tree.EventManager.SetEnabled(TreeEventIds.AfterSelect, false);

                //clear the nodes
                tree.SelectedNodes.Clear();

                //Ensure that active Node doesn't have the selected appearance
                tree.Override.ResetActiveNodeAppearance();

                // AfterSelect is switched back on only if it was on when the method started. A
                // caller that had already disabled it keeps it disabled.
                if (enabled)
                    tree.EventManager.SetEnabled(TreeEventIds.AfterSelect, enabled);
            }
        }

        #endregion

        #region Others

        /// <summary>
        /// Returns the direction vector for the line in between two given points.
        /// Returns the cross product of the transformed Z axis and the direction vector from StartPoint->EndPoint
        /// This cross product vector will be perpendicular to Transform Z axis.
        /// In case the StartPoint->EndPoint vector is parallel to the current view direction
        /// will send perpendicular to transformed X axis
        /// </summary>
        /// <param name="dStartPoint"></param>
        /// <param name="dEndPoint"></param>
        /// <returns></returns>
        public static double[] GetExtensionLineDirection(double[] dStartPoint, double[] dEndPoint, bool bUsePSKernel)
        {
            // 'right' becomes the unit vector from the start point to the end point. The name only
            // reflects its use in the cross product below; it has nothing to do with the view's
            // right axis.
            double[] right = new double[3];
            Vector.FindUnitVector(dStartPoint, dEndPoint, right);
            double[] right2 = new double[3];
            double[] up = new double[3];
            double[] viewDirection = new double[3];

            // Only the view direction from the current GL transformation is used. The right and up
            // outputs are fetched because the call fills all three, and are then discarded.
            GlUtility.GetCurrentTransformation(ref right2, ref up, ref viewDirection);

            // The cross product of the view direction and the line direction is perpendicular to
            // both. An extension line drawn along it therefore lies in the screen plane, at right
            // angles to the measured segment.
            var result = Vector.Cross(viewDirection, right);

            // When the segment points along the view direction, the cross product has zero length,
            // so a substitute perpendicular is needed.
            bool isParrallel = Vector.IsParallel(viewDirection, right);
            right = null;
            if (isParrallel)
            {
                if (bUsePSKernel)
                {
                    var offsetVector = new double[3];
                    // With the kernel option set, the result is replaced by a vector perpendicular
                    // to the view direction, computed by PsUtility from the view direction and a
                    // zero offset vector.
                    GetPerpenVector(viewDirection, offsetVector, ref result);
                    offsetVector = null;
                }
            }
            right2 = null;
            up = null;
            viewDirection = null;
            // The result is normalised so that callers can scale it directly by an offset
            // distance.
            Vector.Normalize(ref result);

            return result;
        }

        /// <summary>
        /// Convenience overload that always enables the kernel-based fallback for the parallel
        /// case.
        /// </summary>
        public static double[] GetExtensionLineDirection(double[] dStartPoint, double[] dEndPoint)
        {
            return (GetExtensionLineDirection(dStartPoint, dEndPoint, true));
        }

        /// <summary>
        /// This will return True if the sense of the axis is reversed.
        /// </summary>
        /// <param name="circleAxis"></param>
        public static bool AlignCircluarEdgeAxis(ref double[] circleAxis)
        {
            // The axis array is changed in place through the ref parameter, and the return value
            // tells the caller whether it was flipped.
            bool reversel = false;
            double[] right = new double[3];
            double[] up = new double[3];
            double[] viewDirection = new double[3];
            GlUtility.GetCurrentTransformation(ref right, ref up, ref viewDirection);
            // An axis pointing away from the view direction (negative dot product) is negated, so
            // afterwards it never points against the viewer. A dot product of exactly zero leaves
            // the axis unchanged.
            if (VectorMath.VectorDot(circleAxis, viewDirection) < 0)
            {
                circleAxis[0] = circleAxis[0]*-1;
                circleAxis[1] = circleAxis[1]*-1;
                circleAxis[2] = circleAxis[2]*-1;
                reversel = true;
            }
            right = null;
            up = null;
            viewDirection = null;

            return reversel;
        }

        /// <summary>
        /// Convert form RGB(0-255) to DRARINIX Color (0.0-1.0)
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static DRARINIXColor ConverColorToDRARINIXColor(System.Drawing.Color color)
        {
            // Each 0–255 channel is divided by 255, so 0 maps to 0.0, 255 to 1.0 and 128 to about
            // 0.502. The alpha channel is not copied.
            var ccecolor = new DRARINIXColor
            {
                Red = ((double) color.R)/255.0f,
                Green = ((double) color.G)/255.0f,
                Blue = ((double) color.B)/255.0f
            };

            return ccecolor;
        }

        /// <summary>
        /// Gets the string(name of the unit) for the FileInputUnit
        /// </summary>
        /// <returns></returns>
        public static string GetMassUnitasString(CCEUNITS InputFileUnit)
        {
            // Any unit not listed in the switch returns an empty string, so callers should not
            // rely on a non-empty label.
            string strInputFileUnit = "";
            switch (InputFileUnit)
            {
                // Millimetres and centimetres both map to grams, inches to pounds and metres to
                // kilograms.
                case CCEUNITS.MILLIMETERS:
                case CCEUNITS.CENTIMETERS:
                {
                    strInputFileUnit = "gm";
                    break;
                }
                case CCEUNITS.INCHES:
                {
                    strInputFileUnit = "pounds";
                    break;
                }
                case CCEUNITS.METERS:
                {
                    strInputFileUnit = "kg";
                    break;
                }
            }
            return strInputFileUnit;
        }

        /// <summary>
        /// Groups the colored faces as per the material description of the faces
        /// </summary>
        /// <param name="BodyNodePairList"></param>
        /// <param name="FaceSetCollection"></param>
        public static void GroupTheFaces(List<Pair> BodyNodePairList, ref ArrayList FaceSetCollection)
        {
            // Groups face ids by the Key of their tree node. Each resulting list holds the
            // distinct faces of one node, in first-seen order.
            Dictionary<string, List<int>> GroupCollection = new Dictionary<string, List<int>>();

            // Face ids are grouped by the Key of their tree node. First must hold a boxed int and
            // Second a DRARINIXTreeNode.
            for (int facecount = 0; facecount < BodyNodePairList.Count; facecount++)
            {
                Pair facebodypair = BodyNodePairList[facecount];
                // The unboxing cast throws InvalidCastException unless First holds a boxed int,
                // and a Second that is not a DRARINIXTreeNode causes a NullReferenceException when
                // Key is read.
                int faceid = (int) facebodypair.First;
                string nodekey = ((facebodypair.Second as DRARINIXTreeNode).Key);

                if (GroupCollection.ContainsKey(nodekey))
                {
                    //Get the List of Faces
                    List<int> facelist = GroupCollection[nodekey];
                    // A face id already in its group is skipped, so duplicate pairs for the same
                    // face and node add nothing. The same face id listed under two different nodes
                    // appears in both groups.
                    if (!facelist.Contains(faceid))
                    {
                        GroupCollection.Remove(nodekey);
                        facelist.Add(faceid);
                        GroupCollection.Add(nodekey, facelist);
                    }
                }
                else
                {
                    var newFaceList = new List<int>();
                    newFaceList.Add(faceid);
                    GroupCollection.Add(nodekey, newFaceList);
                }
            }
            // The output collection is emptied and refilled with one List<int> per node, in the
            // dictionary's value enumeration order.
            FaceSetCollection.Clear();
            FaceSetCollection.InsertRange(0, GroupCollection.Values);
        }

        /// <summary>
        /// Update the Bounding box of solid body, sheet body and wall body nodes after simplification
        /// The "model size" and "bounding box aligned to model" fields will change after simplificaition
        /// </summary>
        /// <param name="treeNode"></param>
        public static void UpdateBoundingBoxAfterSimplification(DRARINIXTreeNode treeNode)
        {
            // Only direct children are visited here; folders are handled by recursion, so the
            // whole subtree below treeNode gets updated.
            for (int i = 0; i < treeNode.Nodes.Count; ++i)
            {
                DRARINIXTreeNode node = treeNode.Nodes[i] as DRARINIXTreeNode;
                switch (node.GetNodeType())
                {
                    case NODETYPE.ENTITY:
                    {
                        EntityItemNode currentNode = node as EntityItemNode;
                        if (currentNode == null)
                            continue;
                        // The box is taken from the original Parasolid body of the entity, which
                        // is the geometry after simplification.
                        Box3D boundingBox = PsUtility.GetBoundingBox(currentNode.GetOriginalBody());
                        // A global load setting chooses between applying the computed box directly
                        // and having the node recompute and display it.
                        if (LoadSettings.m_PSBoxComputation)
                        {
                            //Assign the Entity Bounding box.
                            currentNode.SetNodeBoundingBox(boundingBox);
                            currentNode.UpdateBoundingBox(boundingBox);
                        }
                        else
                        {
                            //This is the option to make the explicit call
                            currentNode.AddEntity((uint) currentNode.GetOriginalBody());
                            // On this path the node registers its body again and recomputes the
                            // box itself, so the box computed just above is not applied.
                            currentNode.DisplayBBoxComputationAlone();
                        }
                        break;
                    }
                    case NODETYPE.WORKPOINT:
                    case NODETYPE.WORKPLANE:
                    case NODETYPE.WORKAXIS:
                    case NODETYPE.CSYS:
                    case NODETYPE.CURVE:
                    case NODETYPE.SURFACE:
                    case NODETYPE.EXTERNAL_ANNOTATION:
                    case NODETYPE.PATH:
                    case NODETYPE.GEOMETRIC_CURVE:
                    case NODETYPE.PROFILE:
                    {
                        // Reference and annotation nodes have no simplified body, so their stored
                        // box is simply pushed back through UpdateBoundingBox, which refreshes its
                        // dependent display.
                        Box3D boundingBox = node.GetNodeBoundingBox();
                        node.UpdateBoundingBox(boundingBox);
                        break;
                    }
                    case NODETYPE.FOLDER:
                    {
                        // Folders recurse so that entities nested at any depth get their boxes
                        // refreshed.
                        UpdateBoundingBoxAfterSimplification(node as FolderItemNode);
                        break;
                    }
                }
            }
        }

        #endregion

        #region Generic List Functions

        /// <summary>
        /// This will copy one struct to another
        /// </summary>
        /// <param name="OrginalStruct"></param>
        /// <param name="DuplicateStruct"></param>
        public static void CopyBOMList2AnotherList(BOMStruct OrginalStruct, ref BOMStruct DuplicateStruct)
        {
            // The scalar fields are copied by value, and the name string reference is shared
            // between the two structs.
            DuplicateStruct.count = OrginalStruct.count;
            DuplicateStruct.isAssembly = OrginalStruct.isAssembly;
            DuplicateStruct.level = OrginalStruct.level;
            DuplicateStruct.name = OrginalStruct.name;
            // The duplicate gets its own new list, so adding or removing nodes in it does not
            // affect the original's list. The FileItemNode objects themselves are shared, not
            // copied.
            DuplicateStruct.nodes = new List<FileItemNode>();
            // Exactly 'count' entries are copied. A count larger than the original list's size
            // throws ArgumentOutOfRangeException; a smaller one copies only a prefix.
            for (int i = 0; i < OrginalStruct.count; i++)
            {
                DuplicateStruct.nodes.Add(OrginalStruct.nodes[i]);
            }
        }

        #endregion

        #region Fillets,Rounds,D&D Features, Simplification, Get Body Offset, Feature Information

        /// <summary>
        /// This method calls Parasolid API to search the fillets on the body given a constraints
        /// </summary>
        /// <param name="body"></param>
        /// <param name="Constraint"></param>
        /// <param name="SearchChain"></param>
        /// <returns></returns>
        public static unsafe bool SearchFillets(BODY_t body, double_constraint_t Constraint, bool SearchChain,
            ref FACE.identify_blends_r_t BlendReturnStruct)
        {
            // Searches every face of the body for blends whose radius satisfies Constraint. The
            // kernel result struct is handed back to the caller through the ref parameter.
            int n_faces = 0;
            FACE_t* faces = null;

            // The kernel allocates the face array, and it must be released with MEMORY.free once
            // the blend search has read it.
            BODY.ask_faces(body, &n_faces, &faces);

            var identifyBlendOptions = new FACE.identify_blends_o_t(true);
            // The radius limit is always applied in this overload, whatever the search mode.
            identifyBlendOptions.limit_radii = Constraint;

            FACE.identify_blends_r_t blendResult;
            blend_identify_t method = blend_identify_t.any_section;

            // Chain mode requests chain_section identification instead of any_section.
            if (SearchChain)
                method = blend_identify_t.chain_section;

            ERROR.code_t err = FACE.identify_blends(n_faces, faces, method, &identifyBlendOptions, &blendResult);
            // The face array is freed before the error check, so it is released on both the
            // success and the failure path.
            MEMORY.free(faces);

            // On failure the ref result is left unchanged, so callers should only read it when the
            // method returns true.
            if (err != ERROR.code_t.no_errors)
                return (false);

            BlendReturnStruct = blendResult;

            return (true);
        }

        /// <summary>
        /// This method calls Parasolid API to search the fillets on the given faces given a constraints
        /// </summary>
        /// <param name="FacesList"></param>
        /// <param name="Constraint"></param>
        /// <param name="SearchChain"></param>
        /// <returns></returns>
        public static unsafe bool SearchFillets(List<int> FacesList, double_constraint_t Constraint, bool SearchChain,
            ref FACE.identify_blends_r_t BlendReturnStruct)
        {
            // The caller's int face ids are cast to kernel face tags in a managed array, so there
            // is nothing for MEMORY.free to release afterwards.
            var faceArray = new FACE_t[FacesList.Count];
            for (int i = 0; i < FacesList.Count; i++)
            {
                faceArray[i] = (FACE_t) FacesList[i];
            }
            var identifyBlendOptions = new FACE.identify_blends_o_t(true);
            // Unlike the body overload, the radius constraint is applied only in non-chain mode;
            // chain searches run with the default radius limit.
            if (!SearchChain)
                identifyBlendOptions.limit_radii = Constraint;

            FACE.identify_blends_r_t blendResult;

            blend_identify_t method = blend_identify_t.any_section;

            if (SearchChain)
                method = blend_identify_t.chain_section;

            // The blend search runs on exactly the supplied faces, in list order.
            ERROR.code_t err = FACE.identify_blends(FacesList.Count, faceArray, method, &identifyBlendOptions,
                &blendResult);

            if (err != ERROR.code_t.no_errors)
                return (false);

            BlendReturnStruct = blendResult;

            return (true);
        }

        public static unsafe bool SearchDetails(BODY_t body, double_constraint_t Constraint,
            ref identify_details_r_t results)
        {
            // Only the hole_top_loop detail type is requested, so the result reports hole top
            // loops and no other kind of detail.
            int type_count = 1;
            var types = new detail_t[type_count];
            types[0] = detail_t.hole_top_loop;

            BODY.identify_details_o_t @options = new BODY.identify_details_o_t(true);
            // Holes are filtered by their cylinder radius. Blended holes are included and qualify
            // only when their blend radius compares as less, and holes not orthogonal to their
            // face may be reported as well.
            options.hole_cyl_radius = Constraint;
            options.hole_blended = hole_blended_t.blended;
            options.hole_blend_radius.comparison = comparison_t.less;
            options.hole_ortho = hole_ortho_t.maybe;

            identify_details_r_t returnStruct;

            ERROR.code_t err = BODY.identify_details(body, type_count, types, &options, &returnStruct);

            // On a kernel error the ref result is left untouched and false is returned.
            if (err != ERROR.code_t.no_errors)
                return (false);

            results = returnStruct;

            return (true);
        }

        private static unsafe bool ComputeMassAndVolumeofEntityItem(DRARINIXTreeNode childNode, ref double l_dVolume,
            ref double l_dMass, ref double l_dSurfaceArea, bool bIsDensity)
        {
            // The cast assumes the child is an EntityItemNode; any other node type would throw a
            // NullReferenceException here.
            int Body = (childNode as EntityItemNode).GetOriginalBody();

            // Only solid and sheet bodies are measured. Anything else returns false without
            // changing any accumulator.
            if (PsUtility.IsSolidBody(Body) || PsUtility.IsSheetBody(Body))
            {
                TOPOL_t[] l_BodyTag = new TOPOL_t[1];
                l_BodyTag[0] = (TOPOL_t) Body;
                var l_ClassType = CLASS_t.NONE;

                double[] curveLenght = new double[1], Volume = new double[1], Centeroid = new double[3];
                double[] inertia = new double[9];
                double[] Area = new double[1];

                // If the topological property query fails, nothing has been added yet, so the
                // totals stay as they were when the method started.
                if (
                    !PsUtility.GetTopologicalBodyProperties(1, l_BodyTag, ref curveLenght, ref Volume, ref Centeroid,
                        ref inertia, ref Area, ref l_ClassType))
                    return (false);

                // The body type is asked for again to decide which totals to update: solid bodies
                // add to both volume and surface area, while sheet bodies add only to surface
                // area.
                BODY.type_t pBodyType;
                BODY.ask_type((BODY_t) l_BodyTag[0], &pBodyType);
                switch (pBodyType)
                {
                    case BODY.type_t.solid:
                    {
                        l_dVolume += curveLenght[0];
                        l_dSurfaceArea += Area[0];
                        break;
                    }
                    case BODY.type_t.sheet:
                    {
                        l_dSurfaceArea += curveLenght[0];
                        break;
                    }
                }

                // The density comes from the direct parent, which is expected to be the owning
                // FileItemNode, and is multiplied by the measured quantity from the property
                // query.
                if (bIsDensity)
                {
                    l_dMass += Convert.ToDouble((childNode.Parent as FileItemNode).GetMaterialDensity())*curveLenght[0];
                }

                l_BodyTag = null;
                curveLenght = null;
                Volume = null;
                Centeroid = null;
                inertia = null;
                Area = null;

                // True means this entity contributed to the totals.
                return (true);
            }
            return (false);
        }


        /// <summary>
        /// This method will check if an face is suppoeted by EnSuite
        /// EnSuite supports surface type Plane,cylinder,Cone,sphere and torus
        /// </summary>
        /// <param name="FacePtr"></param>
        /// <returns></returns>
        public static bool IsFaceSupportedByEnSuite(int FaceId)
        {
            // Looks up the surface type of the face's underlying surface. Only conical,
            // cylindrical, planar, spherical and toroidal surfaces pass; anything else, such as
            // B-spline or offset surfaces, returns false.
            var facetype = PsUtility.FaceGetSurfType(((FACE_t) FaceId));
            if ((int) facetype == SURFACE.conical ||
                (int) facetype == SURFACE.cylinder ||
                (int) facetype == SURFACE.planar ||
                (int) facetype == SURFACE.spherical ||
                (int) facetype == SURFACE.toroidal)
                return true;

            return false;
        }

        /// <summary>
        /// This method will create a D&D feature and will fixintersect the body
        /// The body will then be cleaned up of all the intersecting
        /// </summary>
        /// <param name="Faces"></param>
        /// <param name="OffsetDistance"></param>
        public static unsafe bool OffsetFaces(FACE_t[] Faces, double OffsetDistance)
        {
            // Every face is offset by the same distance, which is replicated into one array entry
            // per face as the kernel call expects.
            int nfaces = Faces.GetLength(0);
            double[] offsets = new double[Faces.GetLength(0)];
            for (int index = 0; index < Faces.GetLength(0); index++)
                offsets[index] = OffsetDistance;

            var offsetFaceOptions = new FACE.offset_o_t(true);
            // The offset proceeds in steps up to tolerance rather than in a single step.
            offsetFaceOptions.offset_step = offset_step_t.up_to_toler;

            TOPOL.track_r_t tracking = new TOPOL.track_r_t();
            TOPOL.local_r_t failures = new TOPOL.local_r_t();
            // The tolerance of 0.0001 is passed straight to the kernel. The offset changes the
            // model in place; no pmark is set here, so a partial result is not rolled back.
            ERROR.code_t err = FACE.offset_2(nfaces, Faces, offsets, 0.0001, &offsetFaceOptions, &tracking, &failures);

            // Success needs both a clean error code and a success status in the local-operation
            // report. Either failure returns false.
            if ((err != ERROR.code_t.no_errors) || (failures.status != TOPOL.local_status_t.success))
            {
                // The tracking and failure structs are freed on both paths, because the kernel
                // fills them whether or not the operation succeeds.
                TOPOL.track_r_f(&tracking);
                TOPOL.local_r_f(&failures);

                return (false);
            }

            TOPOL.track_r_f(&tracking);
            TOPOL.local_r_f(&failures);
            return (true);
        }

        /// <summary>
        /// This method will create a D&D feature and will fixintersect the body
        /// The body will then be cleaned up of all the intersecting
        /// </summary>
        /// <param name="Faces"></param>
        /// <param name="OffsetDistance"></param>
        public static unsafe bool OffsetBody(BODY_t Body, double OffsetDistance)
        {
            // Offsets the whole body by one distance with default options, using the same
            // tolerance and result-handling pattern as OffsetFaces.
            BODY.offset_o_t offsetFaceOptions = new BODY.offset_o_t(true);

            TOPOL.track_r_t tracking = new TOPOL.track_r_t();
            TOPOL.local_r_t failures = new TOPOL.local_r_t();

            // The body is changed in place. On failure no pmark rollback happens here, so callers
            // that need to undo must manage a mark themselves.
            ERROR.code_t err = BODY.offset_2(Body, OffsetDistance, 0.0001, &offsetFaceOptions, &tracking, &failures);

            if ((err != ERROR.code_t.no_errors) || (failures.status != TOPOL.local_status_t.success))
            {
                TOPOL.track_r_f(&tracking);
                TOPOL.local_r_f(&failures);

                return (false);
            }

            TOPOL.track_r_f(&tracking);
            TOPOL.local_r_f(&failures);
            return (true);
        }

        /// <summary>
        /// This method will check if the entity of a parasolid body
        /// </summary>
        /// <param name="Body"></param>
        /// <param name="CheckEntiy"></param>
        /// <returns></returns>
        public static bool IsBodyContainEntity(BODY_t Body, ENTITY_t CheckEntiy)
        {
            // True when the entity's owning body has the same tag as Body. Comparing the integer
            // tags is enough, because a Parasolid tag identifies one entity within a session.
            BODY_t ParentBody = (BODY_t) PsUtility.GetParentBody((int) CheckEntiy);
            if ((int) ParentBody == (int) Body)
                return true;

            return (false);
        }


        /// <summary>
        /// This method will find the connected facesets per a event of simplification 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="CumulativeFaces"></param>
        public static unsafe void FindFeatureFacesets(int id, ref List<int> CumulativeFaces)
        {
            //Get The adjacent face
            var ClosedFacesets = new ArrayList();
            // ClosedFacesets is the current frontier of faces, TempDumpArray collects the next
            // frontier, TempEdgeList records every edge already examined, and BoundaryEdgeList
            // gathers the edges where the growth stopped.
            var TempDumpArray = new ArrayList();
            var TempEdgeList = new ArrayList();
            var BoundaryEdgeList = new ArrayList();

            // The flood starts from the single seed face id.
            ClosedFacesets.Add(id);

            // Get the faces the of Cumulative
            do
            {
                // Each pass expands every face in the frontier. New neighbours go into
                // TempDumpArray and into CumulativeFaces, so no face is ever queued twice.
                TempDumpArray.Clear();
                for (int i = 0; i < ClosedFacesets.Count; i++)
                {
                    // All calls share TempEdgeList, so each edge is examined only once in the
                    // whole flood, even though it borders two faces.
                    FindAdjacentFacesets((int) ClosedFacesets[i], ref TempDumpArray, ref CumulativeFaces,
                        ref TempEdgeList, ref BoundaryEdgeList);
                }
                ClosedFacesets.Clear();
                // The next frontier is a copy of this pass's new faces. The loop ends on the first
                // pass that finds no new face, which happens at the latest once every reachable
                // face is in CumulativeFaces.
                ClosedFacesets = ((ArrayList) TempDumpArray.Clone());
            } while (TempDumpArray.Count > 0);

            //Not found any adjecant facesets
            //the feature has be cosed for this set.
            //or might not be a simple feature very close to the bounday
            CumulativeFaces.Clear();

            // From here the flood's face list is thrown away, and the feature is redefined as the
            // kernel's faceset bounded by the collected boundary edges around the seed face.
            TOPOL_t* topol = stackalloc TOPOL_t[1];

            //This is to find the absolute faceset.
            BODY_t body;
            int total_bodies;
            // total_bodies actually receives the body's face count; passing null for the array
            // asks only for the count, so nothing is allocated.
            FACE.ask_body((FACE_t) id, &body);
            BODY.ask_faces(body, &total_bodies, (null));

            //Prepare the return selected facesets
            BODY.find_facesets_o_t option = new BODY.find_facesets_o_t(true);
            BODY.find_facesets_r_t result = new BODY.find_facesets_r_t();

            // The faceset on the tool side of the boundary is the one selected.
            option.selector = boolean_region_t.tool;

            // The boundary edges are copied into a stack array for the kernel call. The buffer
            // lives only until the method returns, which is long enough because the kernel reads
            // it during find_facesets.
            EDGE_t* EdgeArray = stackalloc EDGE_t[BoundaryEdgeList.Count];
            for (int i = 0; i < BoundaryEdgeList.Count; i++)
            {
                EdgeArray[i] = (EDGE_t) (int) BoundaryEdgeList[i];
            }

            // The seed face picks which faceset is selected, and the bounds of the selected
            // facesets are requested as well, for the comparison below.
            topol[0] = (TOPOL_t) id;

            option.selecting_topol = topol;
            option.n_selecting_topol = 1;
            option.alternate = (LOGICAL_t) false;
            option.want_bounds = (LOGICAL_t) true;

            // On a kernel error CumulativeFaces stays empty, because it was cleared before the
            // call.
            if (BODY.find_facesets(body, BoundaryEdgeList.Count, EdgeArray, &option, &result) == ERROR.code_t.no_errors)
            {
                // The face tags of every selected faceset are flattened into one list.
                for (int i = 0; i < result.n_selected_facesets; i++)
                {
                    for (int j = 0; j < result.selected_facesets[i].length; j++)
                    {
                        CumulativeFaces.Add(result.selected_facesets[i].array[j].Value);
                    }
                }
            }

            //if the cumulative faces and number of faces are the same then the
            //faces are not defining a close body thus we are in wrong part, either the t-spline or DD feature
            if (CumulativeFaces.Count == total_bodies)
            {
                // A faceset that covers every face of the body does not mark out a separate
                // feature, so the result is discarded. For example, a 6-face box where all 6 come
                // back returns an empty list.
                CumulativeFaces.Clear();
            }

            // we compare the number of bounding edges along with the 
            if ((result.bound_edgesets != (null)) && (BoundaryEdgeList.Count != result.bound_edgesets[0].length))
            {
                // If the kernel's first bounding edge set has a different size from the edges
                // collected during the flood, the faceset's outline does not match the traced
                // boundary and the result is discarded.
                CumulativeFaces.Clear();
            }

            //If there are bounding edges the also now test if the two are the same
            BODY.find_facesets_r_f(&result);

            ClosedFacesets.Clear();
            BoundaryEdgeList.Clear();
            TempEdgeList.Clear();
            TempDumpArray.Clear();
        }

        /// <summary>
        /// This function is used find the adjacent faces  per the passed (base) face id .
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tempfacesets"></param>
        /// <param name="CumulativeFaces"></param>
        /// <returns></returns>
        public static unsafe void FindAdjacentFacesets(int id, ref ArrayList tempfacesets,
            ref List<int> CumulativeFaces,
            ref ArrayList TempEdgeList, ref ArrayList BoundaryEdgeList)
        {
            // Examines every edge of one face. Neighbours across ordinary edges are added to the
            // flood, and an edge is recorded as a boundary when one of the other loops that use it
            // is an inner or likely-inner loop.
            int n_loops;
            int i, j, n_fins;
            LOOP_t* Loop;

            // The kernel allocates the loop array, which is freed once at the end, after all loops
            // have been processed.
            FACE.ask_loops((FACE_t) id, &n_loops, &Loop);

            for (i = 0; i < n_loops; i++)
            {
                LOOP.type_t type;
                LOOP.ask_type(Loop[i], &type);
                // Only the listed loop types are processed; any other type is skipped with nothing
                // allocated for it.
                switch (type)
                {
                    case LOOP.type_t.outer:
                    case LOOP.type_t.inner:
                    case LOOP.type_t.winding:
                    case LOOP.type_t.inner_sing:
                    case LOOP.type_t.likely_outer:
                    case LOOP.type_t.likely_inner:
                    {
                        EDGE_t* EdgesArray;
                        LOOP.ask_edges(Loop[i], &n_fins, &EdgesArray);

                        for (j = 0; j < n_fins; j++)
                        {
                            // An edge already examined from any face is skipped entirely, which
                            // keeps the flood from going back over edges it has already handled.
                            if (!TempEdgeList.Contains(EdgesArray[j].Value))
                            {
                                TempEdgeList.Add(EdgesArray[j].Value);

                                bool isBoundaryEdge = false;
                                FIN_t* Fins;
                                int n_fin;
                                LOOP_t loop2;
                                // The fins of the edge are the face uses of that edge; looking at
                                // the fins in other loops reveals the faces on the far side.
                                EDGE.ask_fins(EdgesArray[j], &n_fin, &Fins);
                                for (int finCount = 0; finCount < n_fin; finCount++)
                                {
                                    FIN.ask_loop(Fins[finCount], &loop2);
                                    // The fin belonging to the loop being walked is skipped, so
                                    // only neighbouring loops are inspected.
                                    if (loop2.Value != (int) Loop[i])
                                    {
                                        LOOP.type_t type2;
                                        FACE_t faceType;
                                        //type 2 indicate where we need to find t-spline.
                                        LOOP.ask_type(loop2, &type2);
                                        LOOP.ask_face(loop2, &faceType);

                                        //EnSuite doesnt consider these type of fins
                                        if (type2 == LOOP.type_t.inner ||
                                            type2 == LOOP.type_t.likely_inner)
                                        {
                                            // Once one fin lies in an inner or likely-inner loop,
                                            // the flag stays set for the remaining fins of this
                                            // edge, so the edge becomes a boundary and the flood
                                            // does not cross it.
                                            isBoundaryEdge = true;
                                        }

                                        if (!isBoundaryEdge)
                                        {
                                            // A neighbour face is added to the cumulative list and
                                            // to the next frontier only the first time it is seen.
                                            if (!CumulativeFaces.Contains(faceType.Value))
                                            {
                                                CumulativeFaces.Add(faceType.Value);
                                                if (!tempfacesets.Contains(faceType.Value))
                                                    tempfacesets.Add(faceType.Value);
                                            }
                                        }
                                        else
                                        {
                                            if (isBoundaryEdge)
                                            {
                                                // Each boundary edge is stored once, however many
                                                // fins or faces report it.
                                                if (!BoundaryEdgeList.Contains(EdgesArray[j].Value))
                                                    BoundaryEdgeList.Add(EdgesArray[j].Value);
                                            }
                                        }
                                    }
                                }
                                // The fin array is freed per edge, inside the branch that
                                // allocated it.
                                MEMORY.free(Fins);
                            }
                        }
                        // The edge array is freed per loop, after all of its edges have been
                        // examined.
                        MEMORY.free(EdgesArray);
                        break;
                    }
                }
            } //End of All Loops per face
            MEMORY.free(Loop);
        }

        /// <summary>
        /// This method will compute the volume of the faceset cavity as a solid body
        /// and will then sew the faceset to this body. This will result in zero volume if
        /// the faceset form a cavity
        /// </summary>
        /// <param name="CumulativeFaces"></param>
        /// <param name="dCavityVolume"></param>
        public static unsafe void FindCavityVolume(List<int> CumulativeFaces, ref double dCavityVolume)
        {
            // The output is reset first, so an empty face list or any failure reports a cavity
            // volume of zero.
            dCavityVolume = 0.0;
            if (CumulativeFaces.Count == 0) return;

            int pMark = 0;
            // A pmark is created before the destructive kernel call, so the face removal can be
            // undone once the volume has been read.
            PsUtility.CreatePMark(ref pMark);

            FACE_t[] FacesArray = new FACE_t[CumulativeFaces.Count];
            for (int Jdx = 0; Jdx < CumulativeFaces.Count; Jdx++)
            {
                // Face ids are cast to kernel face tags in a managed array, with the order kept.
                FacesArray[Jdx] = (FACE_t) CumulativeFaces[Jdx];
            }
            int n_bodies = 0;
            BODY_t* bodies = null;
            local_check_t* local_checks = null;
            int n_ribs = 0;
            BODY_t* rb_bodies = null;
            local_check_t* rb_local_checks = null;

            FACE.heal_t heal_option = FACE.heal_t.on;
            FACE.heal_t repair_option = FACE.heal_t.force;


            // The faces are removed into new solid bodies, with healing on and repair forced. The
            // first body placed in rb_bodies is the one measured below.
            ERROR.code_t err = FACE.remove_to_solid_bodies(CumulativeFaces.Count, FacesArray, heal_option,
                repair_option, LOGICAL_t.@true, &n_bodies, &bodies, &local_checks, &n_ribs, &rb_bodies,
                &rb_local_checks);

            // On error, or when no body comes back in rb_bodies, the model is rolled back to the
            // mark and the mark deleted before returning, so the body is left as it was.
            if ((err != ERROR.code_t.no_errors) || (rb_bodies == null))
            {
                PsUtility.GotoPmark(pMark);
                PsUtility.DeletePMark(pMark);
                return;
            }
            //Compute the volume of the body formed by the cavity faces.
            double[] curveLenght = new double[1], Volume = new double[1], Centeroid = new double[3];
            double[] inertia = new double[9];
            double[] Area = new double[1];
            TOPOL_t[] l_BodyTag = new TOPOL_t[1];
            // Only the first returned body is measured, even if the removal produced several.
            l_BodyTag[0] = (TOPOL_t) (*rb_bodies);
            CLASS_t l_ClassType = CLASS_t.NONE;
            if (
                PsUtility.GetTopologicalBodyProperties(1, l_BodyTag, ref curveLenght, ref Volume,
                    ref Centeroid,
                    ref inertia, ref Area, ref l_ClassType))
            {
                // If the property query fails, the volume stays at zero, but the rollback below
                // still runs.
                dCavityVolume = curveLenght[0];
            }
            // Rolling back undoes the face removal, so measuring the cavity never changes the
            // model. Deleting the mark afterwards keeps pmarks from piling up across calls.
            PsUtility.GotoPmark(pMark);
            PsUtility.DeletePMark(pMark);
        }
        #endregion

        private static bool GetPerpenVector(double[] Vect1, double[] Vect2, ref double[] PerPVect)
        {
            // Delegates to PsUtility. The perpendicular vector is written through the ref
            // argument, and the bool reports whether one could be computed.
            return PsUtility.GetPerpenVector(Vect1, Vect2, ref PerPVect);
        }

        /// <summary>
        /// This method will return the formated HOLE info
        /// </summary>
        /// <param name="sHoleInfo"></param>
        /// <returns></returns>
        public static string GetHoleInfoTypeasString(HoleInfo sHoleInfo, bool isCSVFormat,
            ref Dictionary<string, string> HoleInfoTable)
        {
            // CSV mode returns the type text followed by a comma and leaves the dictionary
            // untouched. Display mode returns an empty string and adds a single "Type" entry
            // instead.
            string strHoleInfo = "";
            switch (sHoleInfo.Type)
            {
                case HoleType.Simple:
                {
                    // Hole types that have through variants append " - Blind," or " - Through,"
                    // according to IsBlind, so the CSV type column for a simple through hole reads
                    // "Simple - Through,".
                    if (isCSVFormat)
                    {
                        strHoleInfo += "Simple";
                        if (sHoleInfo.IsBlind)
                            strHoleInfo += " - Blind,";
                        else
                            strHoleInfo += " - Through,";
                    }
                    else
                    {
                        // Dictionary.Add throws ArgumentException if "Type" is already present, so
                        // each hole needs a fresh dictionary.
                        if (sHoleInfo.IsBlind)
                            HoleInfoTable.Add("Type", "Simple - Blind");
                        else
                            HoleInfoTable.Add("Type", "Simple - Through");
                    }
                    break;
                }
                case HoleType.SimpleDrilled:
                {
                    // Drilled variants are always labelled Blind, whatever IsBlind holds.
                    if (isCSVFormat)
                        strHoleInfo += "Simple Drilled - Blind,";
                    else
                        HoleInfoTable.Add("Type", "Simple Drilled - Blind");

                    break;
                }
                case HoleType.Tapered:
                {
                    if (isCSVFormat)
                    {
                        strHoleInfo += "Tapered";
                        if (sHoleInfo.IsBlind)
                            strHoleInfo += " - Blind,";
                        else
                            strHoleInfo += " - Through,";
                    }
                    else
                    {
                        if (sHoleInfo.IsBlind)
                            HoleInfoTable.Add("Type", "Tapered - Blind");
                        else
                            HoleInfoTable.Add("Type", "Tapered - Through");
                    }

                    break;
                }
                case HoleType.TaperedDrilled:
                {
                    if (isCSVFormat)
                        strHoleInfo += "Tapered Drilled - Blind,";
                    else
                        HoleInfoTable.Add("Type", "Tapered Drilled - Blind");

                    break;
                }
                case HoleType.CounterBored:
                {
                    if (isCSVFormat)
                    {
                        strHoleInfo += "Counterbored";
                        if (sHoleInfo.IsBlind)
                            strHoleInfo += " - Blind,";
                        else
                            strHoleInfo += " - Through,";
                    }
                    else
                    {
                        if (sHoleInfo.IsBlind)
                            HoleInfoTable.Add("Type", "Counterbored - Blind");
                        else
                            HoleInfoTable.Add("Type", "Counterbored - Through");
                    }
                    break;
                }
                case HoleType.CounterBoredDrilled:
                {
                    if (isCSVFormat)
                        strHoleInfo += "C-Bored Drilled - Blind,";
                    else
                        HoleInfoTable.Add("Type", "C-Bored Drilled - Blind");

                    break;
                }
                case HoleType.C_Drilled:
                {
                    if (isCSVFormat)
                        strHoleInfo += "C-Drilled - Blind,";
                    else
                        HoleInfoTable.Add("Type", "C-Drilled - Blind");

                    break;
                }
                case HoleType.C_Drilled_Drilled:
                {
                    if (isCSVFormat)
                        strHoleInfo += "C-Drilled drilled - Blind,";
                    else
                        HoleInfoTable.Add("Type", "C-Drilled drilled - Blind");

                    break;
                }
                case HoleType.Countersunk:
                {
                    if (isCSVFormat)
                    {
                        strHoleInfo += "Countersunk";
                        if (sHoleInfo.IsBlind)
                            strHoleInfo += " - Blind,";
                        else
                            strHoleInfo += " - Through,";
                    }
                    else
                    {
                        if (sHoleInfo.IsBlind)
                            HoleInfoTable.Add("Type", "Countersunk - Blind");
                        else
                            HoleInfoTable.Add("Type", "Countersunk -Through");
                    }

                    break;
                }
                case HoleType.CountersunkDrilled:
                {
                    if (isCSVFormat)
                        strHoleInfo += "C-Sunk Drilled - Blind,";
                    else
                        HoleInfoTable.Add("Type", "C-Sunk Drilled - Blind");

                    break;
                }
                // An unknown hole still produces a type column, so the CSV columns that follow
                // stay aligned.
                case HoleType.Unknown:
                {
                    if (isCSVFormat)
                        strHoleInfo += "Unknown,";
                    else
                        HoleInfoTable.Add("Type", "Unknown");

                    break;
                }
            }

            // Hole types missing from the switch add nothing, in either mode.
            return strHoleInfo;
        }

        public static string GetHoleInfoAdditionalDataasString(HoleInfo sHoleInfo, bool isCSVFormat, int Precision,
            string strInputFileUnit,
            string AngularUnitString, double ConvFactor, double AngularConvFactor,
            ref Dictionary<string, string> HoleInfoCollection)
        {
            // The CSV columns follow a fixed layout: diameter, minor diameter, major diameter,
            // depth, counterbore diameter, counterbore depth, countersink angle, countersink
            // diameter, counter-drill diameter, counter-drill depth, counter-drill angle, drill
            // angle. Empty commas hold the place of values that do not apply.
            string strHoleInfo = "";
            switch (sHoleInfo.Type)
            {
                // A simple hole fills columns 1 and 4 (diameter and depth), with two empty columns
                // for the tapered diameters in between. Lengths use ConvFactor and angles use
                // AngularConvFactor.
                case HoleType.Simple:
                {
                    if (isCSVFormat)
                    {
                        strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                       ",";
                        // The two empty fields keep depth in the fourth column, matching the
                        // tapered layout, where those slots hold the minor and major diameters.
                        strHoleInfo += ",,";
                        strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision);
                    }
                    else
                    {
                        HoleInfoCollection.Add("Diameter",
                            UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                            strInputFileUnit);
                        HoleInfoCollection.Add("Depth",
                            UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                            strInputFileUnit);
                    }
                    break;
                }
                case HoleType.SimpleDrilled:
                {
                    // additionalValue must hold the interface that matches the hole type: a null
                    // value skips all the extra columns, and any other type throws
                    // InvalidCastException.
                    var SDrilled = (ISimpleDrilled) sHoleInfo.additionalValue;
                    if (SDrilled != null)
                    {
                        if (isCSVFormat)
                        {
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            // Seven empty fields skip columns 5 to 11, so the drill angle lands in
                            // column 12.
                            strHoleInfo += ",,,,,,,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    SDrilled.SIMPLE_DRILLED_ANGLE*AngularConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Diameter",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Drill Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    SDrilled.SIMPLE_DRILLED_ANGLE*AngularConvFactor, Precision) + " " +
                                AngularUnitString);
                        }
                    }
                    break;
                }
                case HoleType.Tapered:
                {
                    var tapered = (ITapered) sHoleInfo.additionalValue;
                    if (tapered != null)
                    {
                        if (isCSVFormat)
                        {
                            // Tapered holes leave the diameter column empty and use columns 2 and
                            // 3 for the minor and major diameters instead.
                            strHoleInfo += ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(tapered.TAPERED_MINOR_DIA*ConvFactor, Precision) +
                                ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(tapered.TAPERED_MAJOR_DIA*ConvFactor, Precision) +
                                ",";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Minor Diameter",
                                UnitConvert.GetRoundedValueAsString(tapered.TAPERED_MINOR_DIA*ConvFactor, Precision) +
                                " " + strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Major Diameter",
                                UnitConvert.GetRoundedValueAsString(tapered.TAPERED_MAJOR_DIA*ConvFactor, Precision) +
                                " " + strInputFileUnit);
                        }
                    }

                    break;
                }
                case HoleType.TaperedDrilled:
                {
                    var tdrilled = (ITaperedDrilled) sHoleInfo.additionalValue;
                    if (tdrilled != null)
                    {
                        if (isCSVFormat)
                        {
                            strHoleInfo += ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    tdrilled.TAPER_DRILLED_MINOR_DIA*ConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    tdrilled.TAPER_DRILLED_MAJOR_DIA*ConvFactor, Precision) + ",";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            // Again seven empty fields, so the tapered drill angle also lands in
                            // column 12.
                            strHoleInfo += ",,,,,,,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    tdrilled.TAPER_DRILLED_DRILL_ANGLE*AngularConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Minor Diameter",
                                UnitConvert.GetRoundedValueAsString(
                                    tdrilled.TAPER_DRILLED_MINOR_DIA*ConvFactor, Precision) + " " + strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Major Diameter",
                                UnitConvert.GetRoundedValueAsString(
                                    tdrilled.TAPER_DRILLED_MAJOR_DIA*ConvFactor, Precision) + " " + strInputFileUnit);
                            HoleInfoCollection.Add("Drill Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    tdrilled.TAPER_DRILLED_DRILL_ANGLE*AngularConvFactor, Precision) + " " +
                                AngularUnitString);
                        }
                    }

                    break;
                }
                case HoleType.CounterBored:
                {
                    // Counterbored holes add the counterbore diameter and depth as columns 5 and
                    // 6, right after depth.
                    var cbore = (ICounter_Bore) sHoleInfo.additionalValue;
                    if (cbore != null)
                    {
                        if (isCSVFormat)
                        {
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(cbore.COUNTER_BORE_DIA*ConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(cbore.COUNTER_BORE_DEPTH*ConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Diameter",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Bore Diameter",
                                UnitConvert.GetRoundedValueAsString(cbore.COUNTER_BORE_DIA*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Bore Depth",
                                UnitConvert.GetRoundedValueAsString(cbore.COUNTER_BORE_DEPTH*ConvFactor, Precision) +
                                " " + strInputFileUnit);
                        }
                    }
                    break;
                }
                case HoleType.CounterBoredDrilled:
                {
                    var CBDrilled = (ICounter_Bored_Drilled) sHoleInfo.additionalValue;
                    if (CBDrilled != null)
                    {
                        if (isCSVFormat)
                        {
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(CBDrilled.C_BORE_DIA*ConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(CBDrilled.C_BORE_DEPTH*ConvFactor, Precision) + ",";
                            // Five empty fields after the counterbore depth skip columns 7 to 11
                            // and put the drill angle in column 12.
                            strHoleInfo += ",,,,,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    CBDrilled.C_DRILL_ANGLE*AngularConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Diameter",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Bore Diameter",
                                UnitConvert.GetRoundedValueAsString(CBDrilled.C_BORE_DIA*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Bore Depth",
                                UnitConvert.GetRoundedValueAsString(CBDrilled.C_BORE_DEPTH*ConvFactor, Precision) +
                                " " + strInputFileUnit);
                            HoleInfoCollection.Add("Drill Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    CBDrilled.C_DRILL_ANGLE*AngularConvFactor, Precision) + " " + AngularUnitString);
                        }
                    }

                    break;
                }
                case HoleType.C_Drilled:
                {
                    var cDrilled = (ICounter_Drilled) sHoleInfo.additionalValue;
                    if (cDrilled != null)
                    {
                        if (isCSVFormat)
                        {
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            // Four empty fields skip columns 5 to 8, so the counter-drill
                            // diameter, depth and angle fill columns 9 to 11.
                            strHoleInfo += ",,,,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(cDrilled.COUNTER_DRILLED_DIA*ConvFactor, Precision) +
                                ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.COUNTER_DRILLED_DEPTH*ConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.COUNTER_DRILLED_ANGLE*AngularConvFactor, Precision) + ",";
                        }
                        else
                        {
                            HoleInfoCollection.Add("Diameter",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Drill Diameter",
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.COUNTER_DRILLED_DIA*ConvFactor, Precision) + " " + strInputFileUnit);
                            HoleInfoCollection.Add("C-Drill Depth",
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.COUNTER_DRILLED_DEPTH*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Drill Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.COUNTER_DRILLED_ANGLE*AngularConvFactor, Precision) + " " +
                                AngularUnitString);
                        }
                    }

                    break;
                }
                case HoleType.C_Drilled_Drilled:
                {
                    var cDDrilled = (IC_Drilled_Drilled) sHoleInfo.additionalValue;
                    if (cDDrilled != null)
                    {
                        if (isCSVFormat)
                        {
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            // Same skip as for a counter-drilled hole. Columns 9 to 12 then take
                            // the two diameters-and-depth values and the two angles, in the order
                            // written below.
                            strHoleInfo += ",,,,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED__DRILLED_DIA*ConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED_DRILLED_DEPTH*ConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED_ANGLE*AngularConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED_DRILLED_ANGLE*AngularConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Diameter",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Drill Diameter",
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED__DRILLED_DIA*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Drill Depth",
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED_DRILLED_DEPTH*ConvFactor, Precision) +
                                " " + strInputFileUnit);
                            HoleInfoCollection.Add("Drill Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED_ANGLE*AngularConvFactor, Precision) + " " +
                                AngularUnitString);
                            HoleInfoCollection.Add("C-Drill Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    cDDrilled.C_DRILLED_DRILLED_ANGLE*AngularConvFactor, Precision) + " " +
                                AngularUnitString);
                        }
                    }

                    break;
                }
                case HoleType.Countersunk:
                {
                    var c_sunk = (ICounter_Sunk) sHoleInfo.additionalValue;
                    // Countersunk holes skip columns 5 and 6, then write the sink angle in column
                    // 7 and the sink diameter in column 8. A null additionalValue adds nothing.
                    if (c_sunk != null)
                        if (isCSVFormat)
                        {
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    c_sunk.COUNTER_SINK_ANGLE*AngularConvFactor, Precision) + ",";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(c_sunk.COUNTER_SINK_DIA*ConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Diameter",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Sink Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    c_sunk.COUNTER_SINK_ANGLE*AngularConvFactor, Precision) + " " + AngularUnitString);
                            HoleInfoCollection.Add("C-Sink Diameter",
                                UnitConvert.GetRoundedValueAsString(c_sunk.COUNTER_SINK_DIA*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                        }
                    break;
                }
                case HoleType.CountersunkDrilled:
                {
                    var cDrilled = (ICounter_Sunk_Drilled) sHoleInfo.additionalValue;
                    if (cDrilled != null)
                    {
                        if (isCSVFormat)
                        {
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                           ",";
                            strHoleInfo += ",,";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) +
                                           ",";
                            // Two empty fields keep the countersink angle and diameter in columns
                            // 7 and 8.
                            strHoleInfo += ",,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.C_SINK_ANGLE*AngularConvFactor, Precision) + ",";
                            strHoleInfo += UnitConvert.GetRoundedValueAsString(
                                cDrilled.C_SINK_DIA*ConvFactor, Precision) + ",";
                            // Three empty fields skip the counter-drill columns 9 to 11, so the
                            // drill angle lands in column 12.
                            strHoleInfo += ",,,";
                            strHoleInfo +=
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.C_SINK_DRILL_ANGLE*AngularConvFactor, Precision);
                        }
                        else
                        {
                            HoleInfoCollection.Add("Diameter",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("Depth",
                                UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Sink Diameter",
                                UnitConvert.GetRoundedValueAsString(cDrilled.C_SINK_DIA*ConvFactor, Precision) + " " +
                                strInputFileUnit);
                            HoleInfoCollection.Add("C-Sink Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.C_SINK_ANGLE*AngularConvFactor, Precision) + " " +
                                AngularUnitString);
                            HoleInfoCollection.Add("Drill Angle",
                                UnitConvert.GetRoundedValueAsString(
                                    cDrilled.C_SINK_DRILL_ANGLE*AngularConvFactor, Precision) + " " +
                                AngularUnitString);
                        }
                    }
                    break;
                }
                // Unknown holes need no additionalValue; only the diameter and depth columns are
                // written.
                case HoleType.Unknown:
                {
                    if (isCSVFormat)
                    {
                        strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) +
                                       ",";
                        strHoleInfo += ",,";
                        strHoleInfo += UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + ",";
                    }
                    else
                    {
                        HoleInfoCollection.Add("Diameter",
                            UnitConvert.GetRoundedValueAsString(sHoleInfo.Diameter*ConvFactor, Precision) + " " +
                            strInputFileUnit);
                        HoleInfoCollection.Add("Depth",
                            UnitConvert.GetRoundedValueAsString(sHoleInfo.Depth*ConvFactor, Precision) + " " +
                            strInputFileUnit);
                    }
                    break;
                }
            }

            // In CSV mode the pieces are concatenated without a leading comma, so the caller's
            // type column has to end with one; GetHoleInfoTypeasString provides it.
            return strHoleInfo;
        }


        /// <summary>
        /// Returns the formated HOlE INFO as a string
        /// </summary>
        /// <returns></returns>
        public static string GetHoleInfoForDisplaying(HoleInfo sHoleInfo, string strInputFileUnit,
            string AngularUnitString, double ConvFactor, double AngularConvFactor, int Precision, bool isCSVFormat,
            ref Dictionary<string, string> HoleInfoCollection)
        {
            // In display mode a missing dictionary is created here and returned through ref. In
            // CSV mode a null dictionary is fine, because it is never touched.
            if (!isCSVFormat && HoleInfoCollection == null)
                HoleInfoCollection = new Dictionary<string, string>();

            string strHoleInfo = "";
            // The type comes first, so in CSV mode it forms the leading column of the row.
            strHoleInfo += GetHoleInfoTypeasString(sHoleInfo, isCSVFormat, ref HoleInfoCollection);

            // Location is scaled by the length factor, but direction is not, because it is a
            // unit-free vector.
            string strHoleCenter = GetCoordinateAsString(sHoleInfo.Location, ConvFactor, Precision);
            string strHoleDireciton = GetDirectionAsString(sHoleInfo.Direction, Precision);


            if (isCSVFormat)
            {
                // The coordinate strings contain ", " separators, so each is wrapped in double
                // quotes to stay one CSV field. A row therefore starts as: type, "x, y, z", "i, j,
                // k", followed by the dimension columns.
                strHoleInfo += "\"" + strHoleCenter + "\",";
                strHoleInfo += "\"" + strHoleDireciton + "\",";
            }
            else
            {
                // Both strings come back as non-empty text from the formatters, so in practice
                // Location and Direction are always added, and a dictionary that already holds
                // either key throws.
                if (strHoleCenter != null)
                    HoleInfoCollection.Add("Location", strHoleCenter);
                if (strHoleDireciton != null)
                    HoleInfoCollection.Add("Direction", strHoleDireciton);
            }

            //Now Get the individual Hole details as per the type
            strHoleInfo += GetHoleInfoAdditionalDataasString(sHoleInfo, isCSVFormat, Precision, strInputFileUnit,
                AngularUnitString,
                ConvFactor, AngularConvFactor, ref HoleInfoCollection);

            // The CSV row is returned as one string. In display mode the string is empty, and the
            // results are in HoleInfoCollection.
            return strHoleInfo;
        }
    }
}
