/*
 * Presents one PMI item (annotation, dimension, datum, roughness, coordinate system, axis, plane,
 * point or section arrow) as a display tree node and renders it with OpenGL display lists. The
 * node wraps a PMIItemObject that several tree nodes can share. Setters and getters forward to
 * that object, and DeleteNodeData deletes its data only when the last node lets go.
 * CreateDisplayItem sets the icon and label, then UpdateBBox fetches the subtype's data from the
 * shared object, applies the parent file's cumulative transform and caches the result in the
 * m_drarinix fields, which GetLocation, GetNormal and the Draw helpers read afterward. DrawPMI
 * compiles that cached data into a GL list that ReDraw replays, while leaders, tails and callout
 * text are placed in each item's view plane and every drawn point widens the node's bounding box.
 */
#region NameSpaces...
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Web.UI;

using Infragistics.Win.UltraWinTree;

using UnifiedInterop;

using DRARINIX.OpenGL;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor.Properties;
#endregion

namespace DRARINIX.MelveTor
{
    public partial class PMIItemNode : DisplayItemNode, IPMIItem, IDisplayTreeNode, ITreeNodeInterface, ITreeNode1
    {

        #region Private Members

        /// <summary>
        /// Shared data object behind this node. The copy constructor points several nodes at the
        /// same instance and registers each one in its TreeNodes list, so a setter called on any of
        /// them changes what every sharing node shows. It becomes null after DeleteNodeData, and
        /// almost every method here dereferences it without a check, so the node must not be used
        /// after deletion.
        /// </summary>
        private PMIItemObject   m_OriginalPMIItemObj = null;

        public bool IsPMISelected = false;
        public bool IsPMIHighlighted = false;

        /// <summary>
        /// Per-subtype working copies of the PMI data. UpdateBBox fills them from the shared
        /// object, applying the parent transform when it is usable, and DrawPMI, GetLocation,
        /// GetNormal and GetRefDirection read them later. Only the field matching the current
        /// subtype is refreshed; the others keep whatever they held before. UpdateBBox must
        /// therefore run for the current subtype before any of those readers.
        /// </summary>
        private ESCCEGenericPMIAnnotation m_drarinixGenericPMIAnnoNode;
        private ESCCEAttribNote           m_drarinixAttribNotePMINode;
        private ESCCECoOrdinateSystem     m_drarinixCoordinateSystemPMINode;
        private ESCCEAttribReference      m_drarinixAttribReferencePMINode;
        private ESCCEGenericPMIDimension  m_drarinixPMIDimension;
        private ESCCEPMIPolylineData      m_drarinixPMIPolyLineData;
        private ESCCEGenericPMIDatum      m_drarinixGenericPMIDatum;
        private ESCCEGenericPMIRoughness  m_drarinixGenericPMIRoughness;

        /// <summary>
        /// Id of the OpenGL display list that DrawPMI compiles and ReDraw replays. It is taken once
        /// from UniqueIDGenerator and reused for every rebuild; ClearGlList deletes the list under
        /// this id, so that the next ReDraw finds no list and compiles a new one.
        /// </summary>
        private uint m_RedrawGLId;
        /// <summary>
        /// Section-arrow matrix as 16 values, set by SetArrowTransFormation. Elements 3, 7 and 11
        /// are read as the arrow's location and elements 8, 9 and 10 as its direction. While it is
        /// null, no arrow is drawn and GetLocation returns the origin for this subtype.
        /// </summary>
        private double[] m_dSecArrowTransMatrix;
        #endregion

        #region Public Constructors
        /// <summary>
        /// Creates a node with no data object, so OriginalDataObject must be assigned before any
        /// method that forwards to it is called. The node id and the display-list id come from two
        /// separate UniqueIDGenerator calls.
        /// </summary>
        public PMIItemNode()
        {

            m_OriginalPMIItemObj = null;
            // m_NodeID is pushed on the GL name stack in DrawPMI next to the entity id, so each
            // node needs its own value.
            m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();

            m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
        }

        /// <summary>
        /// Creates another tree node over the same PMIItemObject as the given node; the data object
        /// itself is not copied. The new node adds itself to the object's TreeNodes, which
        /// DeleteNodeData treats as a count of users. With a null argument nothing is set: there is
        /// no data object and m_RedrawGLId stays 0.
        /// </summary>
        public PMIItemNode(PMIItemNode pmiItemNode)
        {
            if (pmiItemNode != null)
            {
                this.Text = pmiItemNode.Text;
                this.m_OriginalPMIItemObj = pmiItemNode.m_OriginalPMIItemObj;
                // Registration must happen here so that DeleteNodeData deletes the shared data
                // only after every node built over it has been removed.
                m_OriginalPMIItemObj.TreeNodes.Add(this);

                // Fresh ids are drawn instead of copying the source's, so the two nodes keep
                // separate display lists and separate pick names.
                m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
                m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
            }
        }
        #endregion

        #region Overrides Virtual Member of Base Class

        /// <summary>
        /// Adds nothing beyond the base class; releasing the PMI data this node caches is done in
        /// DeleteNodeData, not here.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
        }

        #endregion

        /// <summary>
        /// Set PMI Roughness Annotation Data.
        /// </summary>
        /// <param name="drarinixGenericRoughness">PMI Roughness Annotation Data.</param>
        public void SetPMIRoughnessData(ref UnifiedInterop.DRARINIXGenericPMIRoughness drarinixGenericRoughness)
        {
            // Forwarded to the shared data object, so every tree node sharing it sees the change.
            // The copy cached in this node is refreshed only on the next UpdateBBox, and the
            // drawing only after the display list is rebuilt.
            m_OriginalPMIItemObj.SetPMIRoughnessData(drarinixGenericRoughness);
        }

        /// <summary>
        /// Like the other setters, the struct is passed on to the shared object by value; the ref
        /// parameter is only read, never written back to the caller.
        /// </summary>
        public void SetPMIDatumData(ref UnifiedInterop.DRARINIXGenericPMIDatum m_drarinixGenericPMIDatum)
        {
            m_OriginalPMIItemObj.SetPMIDatumData(m_drarinixGenericPMIDatum);
        }

        /// <summary>
        /// Set PMI Annotation Data.
        /// </summary>
        /// <param name="drarinixGenericPMI">PMI Annotation Data.</param>
        public void SetPMIAnnotationData(ref UnifiedInterop.DRARINIXGenericPMIAnnotation drarinixGenericPMI)
        {
            // Stores the generic annotation on the shared object; UpdateBBox reads it back through
            // GetPMIESAnnotationData for notes whose format version is not older than the
            // application's.
            m_OriginalPMIItemObj.SetPMIAnnotationData(drarinixGenericPMI);
        }

        /// <summary>
        /// Set PMI Dimension Data.
        /// </summary>
        /// <param name="drarinixPMIDimension">PMI Dimension Data.</param>
        public void SetPMIDimensionData(ref UnifiedInterop.DRARINIXGenericPMIDimension drarinixPMIDimension)
        {
            // Dimension data reaches the cache through GetPMIESDimensionData the next time
            // UpdateBBox runs.
            m_OriginalPMIItemObj.SetPMIDimensionData(drarinixPMIDimension);
        }

        /// <summary>
        /// Set PMI CoordSys Data.
        /// </summary>
        /// <param name="drarinixCoordSysData">PMI CoordSys Data.</param>
        public void SetPMICoordinateSystemData(ref UnifiedInterop.DRARINIXCoOrdinateSystem drarinixCoordSysData)
        {
            // Coordinate-system data; its nine CoordSys values are later used as location,
            // directions, normal and reference direction.
            m_OriginalPMIItemObj.SetPMICoordinateSystemData(drarinixCoordSysData);
        }

        /// <summary>
        /// Set PMI Attribute Reference Data.
        /// </summary>
        /// <param name="drarinixAttribReference">PMI Attribute Reference Data.</param>
        public void SetPMIAttribReferenceData(ref UnifiedInterop.DRARINIXAttribReference drarinixAttribReference)
        {
            // Reference data shared by point, axis and plane subtypes; all three read the same
            // polyline from it.
            m_OriginalPMIItemObj.SetPMIAttribReferenceData(drarinixAttribReference);
        }

        /// <summary>
        /// Polyline data used by both the annotation-polyline and dimension-polyline subtypes.
        /// </summary>
        public void SetPMIPolyLineData(ref UnifiedInterop.CCEPMIPolylineData drarinixPolyLineData)
        {
            m_OriginalPMIItemObj.SetPMIPolyLineData(drarinixPolyLineData);
        }

        /// <summary>
        /// Set ES Data Sub Type
        /// </summary>
        /// <param name="esDataType">Esprit Data Sub Type</param>
        public void SetEsDataSubtype(UnifiedInterop.ESDATASUBTYPE esDataType)
        {
            // The subtype decides which cached field and which drawing branch every later call
            // uses. The icon, cached data and bounding box follow a new subtype only after
            // CreateDisplayItem runs again.
            m_OriginalPMIItemObj.SetEsDataSubtype(esDataType);
        }

        public void SetColor(DRARINIXColor color)
        {
            // DrawPMI and the Draw helpers read the color through GetColor when the list is
            // compiled, so a new color appears only after the list is rebuilt.
            m_OriginalPMIItemObj.SetColor(color);
        }

        /// <summary>
        /// Set the node image based on the PMI type.
        /// </summary>
        private void SetPMINodeImage()
        {
            // Clears earlier icons so repeated calls do not stack images; a null LeftImages
            // collection leaves nothing to update and the method returns.
            if (this.LeftImages != null)
                this.LeftImages.Clear();
            else
                return;

            // Maps the subtype to an icon resource. AnnotationNote, GdtPmi and
            // AnnotationNotePolyline share one icon, as do Dimension and DimensionPolyline. The
            // last group of cases, and any subtype not listed such as ES_PMI_SEC_ARROW, leaves the
            // list empty, so the node shows no left image.
            switch (m_OriginalPMIItemObj.GetEsDataSubtype())
            {
                case UnifiedInterop.ESDATASUBTYPE.Datum:
                    LeftImages.Add(Resources.Datum);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    LeftImages.Add(Resources.DatumTarget);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Roughness:
                    LeftImages.Add(Resources.Roughness);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote:
                case UnifiedInterop.ESDATASUBTYPE.GdtPmi:
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                    LeftImages.Add(Resources.AnnotationNote);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                    LeftImages.Add(Resources.Dimension);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CoordSys:
                    LeftImages.Add(Resources.CSys);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_AXIS:
                    LeftImages.Add(Resources.Axis);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_PLANE:
                    LeftImages.Add(Resources.Plane);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_POINT:
                    LeftImages.Add(Resources.Point);
                    break;
                // Empty PMI get their own icon, which is the only visible trace of them since
                // CreateDisplayItem computes no bounding box for them.
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_EMPTY:
                    LeftImages.Add(Resources.UnProcessedPMI);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_GDT:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_SurfTexture:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_WELD:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Flag:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Connector:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_WIRE:	
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CONTROLLPOINT_AND_CONTROLPOLYGON:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CROSS_SECTION_CURVE:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Layout:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_VC_LINEAR:
                    break;
            }
        }//SetPMINodeImage

        /// <summary>
        /// The color lives on the shared object, so all nodes over it draw in the same color.
        /// </summary>
        public DRARINIXColor GetColor()
        {
            return m_OriginalPMIItemObj.GetColor();
        }

        /// <summary>
        /// Forwards the matrix to the shared object and reports success unconditionally. The cached
        /// transformed copies in this node keep the old placement until UpdateBBox runs again.
        /// </summary>
        public bool MovePMIReferenceEntities(double[,] TransMatrix)
        {
            m_OriginalPMIItemObj.MovePMIReferenceEntities(TransMatrix);
            return true;
        }
        /// <summary>
        /// The root color argument is ignored; the call behaves exactly like the parameterless
        /// overload.
        /// </summary>
        public void CreateDisplayItem(UnifiedInterop.DRARINIXColor RootColor)
        {
            CreateDisplayItem();
        }

        /// <summary>
        /// Rebuilds the node's tree appearance and display state: icon, label, text color, then for
        /// non-empty PMI the cached data and bounding box. The display list is deleted at the end,
        /// so the next ReDraw compiles it from the freshly cached data.
        /// </summary>
        public void CreateDisplayItem()
        {

            // Icon first, since it depends only on the subtype and must also be set for empty PMI,
            // which leave the method early.
            SetPMINodeImage();

            string strNodeName = string.Empty;

            // For showing Part name from Esprit
            if (CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
            {
                // The native CAD name is tried only when the tree-view setting asks for it.
                strNodeName = this.GetNativeCADName(this);

            }
            // An empty or null native name falls back to the shared object's NODENAME, so the
            // label is never left as an empty result from GetNativeCADName.
            if (string.IsNullOrEmpty(strNodeName))
            {
                strNodeName = m_OriginalPMIItemObj.NODENAME;
            }
           
            this.Text = strNodeName;

            SetNodeTextColor();
            // Empty PMI carry no geometry: they get a label and icon but no bounding box, and any
            // existing display list is left in place.
            if (GetEsDataSubType() == UnifiedInterop.ESDATASUBTYPE.ES_PMI_EMPTY)
                return;

            // UpdateBBox must come before ClearGlList and before any draw, because it fills the
            // cached m_drarinix fields that DrawPMI and GetLocation read.
            UpdateBBox();
            ClearGlList();



        }//End CreateDisplayItem

       /// <summary>
       /// Fetches this subtype's data from the shared object, transforms it into the parent file's
       /// space when that transform is usable, stores it in the matching cached field and collapses
       /// the node's bounding box to one anchor point. Drawing later widens the box with every
       /// text, leader and tail point.
       /// </summary>
       private unsafe void UpdateBBox()
        {
            //Part
            double[,] transformationMatrix = null;
            // A present Parent must be a FileItemNode, or the cast throws. With no parent the data
            // stays in its own coordinates.
            if (Parent != null)
            {
                transformationMatrix = ((FileItemNode)Parent).GetTransformation_Cum();
            }
            bool Is_TransForm = false;

            if (transformationMatrix != null)
            {
                // The transform is applied only when it is invertible and its [3,3] element is
                // positive; a singular matrix, or one whose [3,3] is zero or negative, leaves the
                // data as fetched. The identity matrix has determinant 1 and [3,3] equal to 1, so
                // it is applied, with no visible change.
                double det = MathUtil.Matrix4X4.GetMatrixDeterminant(transformationMatrix);
                if (det != 0 && transformationMatrix[3, 3] > 0)
                    Is_TransForm = true;
            }
            // Starts at the origin. Subtypes that never assign it, the last group of cases and a
            // plane without polyline data, end with a box collapsed to (0,0,0).
            double[] location = new double[3];
            switch (GetEsDataSubType())
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote://17
                    // The version test picks one of two data layouts: when the application's major
                    // format version is greater than the item's, the note is read through the
                    // older attribute-note structure, otherwise through the generic annotation
                    // structure. DrawPMI and DeleteNodeData repeat the same test, so all three
                    // must keep the same rule or they read a field that was never filled.
                    int  meTag =System.Convert.ToInt32(m_OriginalPMIItemObj.GetES3DMajorFormatVersion());
                    if (GeneralUtility.m_MajorFormatVersion > meTag)//3.1.7,Good
                    {
                        m_drarinixAttribNotePMINode = m_OriginalPMIItemObj.GetPMIESAnnotationNoteData();//17

                        if (Is_TransForm)
                        {
                            // The transformed copy replaces the cached one; the shared object's
                            // data is not changed by this.
                            m_drarinixAttribNotePMINode = m_drarinixAttribNotePMINode.GetTransformed(transformationMatrix, 1.0);
                        }
                        // For the older layout the location is the first three values of the text
                        // box of each entry that has one. Later entries overwrite earlier ones, so
                        // the last entry with a text box wins. Example: entries 0 and 2 with boxes
                        // starting (1,2,3) and (4,5,6) give (4,5,6).
                        for (int TextDisplay = 0; TextDisplay < m_drarinixAttribNotePMINode.BasicAttrib.NoTextData; ++TextDisplay)
                        {
                            if (m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].TextBox != null)
                            {
                                unsafe
                                {
                                    // The text box is a native pointer; only its first three
                                    // values are read here, and the box is assumed to hold at
                                    // least three.
                                    double* textBox = m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].TextBox;
                                    location[0] = *textBox;
                                    location[1] = *(textBox + 1);
                                    location[2] = *(textBox + 2);
                                }
                            }
                        }
                    }
                    else//3.1.8,Good
                    {
                        // Newer layout: the generic annotation structure is cached, and
                        // GetLocation reads its text locations below.
                        m_drarinixGenericPMIAnnoNode = m_OriginalPMIItemObj.GetPMIESAnnotationData();//17
                       
                        if (Is_TransForm)
                        {
                            m_drarinixGenericPMIAnnoNode = m_drarinixGenericPMIAnnoNode.GetTransformed(transformationMatrix, 1.0);
                        }
                        // When the note is flagged view-normal and has a view plane, the anchor is
                        // mapped through the 16-value view plane turned into a 4x4 matrix, so the
                        // box sits where the view-plane drawing puts the text. Otherwise the raw
                        // text location is used.
                        if(m_drarinixGenericPMIAnnoNode.CCEPMI_IsViewNormal==1 && m_drarinixGenericPMIAnnoNode.CCEPMI_ViewPlane!= null)
                        {
                            // GetLocation reads m_drarinixGenericPMIAnnoNode, so the assignment
                            // above must come first.
                            location = GetLocation();
                            double[,] TwoDimensionglTransformation = new double[4, 4];
                            // The flat 16-value view plane is expanded into the 4x4 form that
                            // TransformPoint expects.
                            GlUtility.ConvertOneDimToTwoDim(m_drarinixGenericPMIAnnoNode.CCEPMI_ViewPlane, ref TwoDimensionglTransformation);
                            location=MathUtil.Matrix4X4.TransformPoint(TwoDimensionglTransformation, location);
                            TwoDimensionglTransformation = null;
                        }
                        else
                        {
                            location = GetLocation();
                        }
                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Roughness://23
                   // Same pattern as the annotation case: cache, optionally transform, then take
                   // the anchor and map it through the view plane when the item is view-normal.
                   m_drarinixGenericPMIRoughness = m_OriginalPMIItemObj.GetPMIESRoughnessData();//23

                   if (Is_TransForm)
                   {
                       m_drarinixGenericPMIRoughness = m_drarinixGenericPMIRoughness.GetTransformed(transformationMatrix, 1.0);
                   }
                   // GetLocation returns the roughness anchor point here, or the origin when the
                   // data has no anchor pointer.
                   if (m_drarinixGenericPMIRoughness.CCEPMI_IsViewNormal == 1 && m_drarinixGenericPMIRoughness.CCEPMI_ViewPlane != null)
                   {
                       location = GetLocation();
                       double[,] TwoDimensionglTransformation = new double[4, 4];
                       GlUtility.ConvertOneDimToTwoDim(m_drarinixGenericPMIRoughness.CCEPMI_ViewPlane, ref TwoDimensionglTransformation);
                       location = MathUtil.Matrix4X4.TransformPoint(TwoDimensionglTransformation, location);
                       TwoDimensionglTransformation = null;
                   }
                   else
                   {
                       location = GetLocation();
                   }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Datum:
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget://21, 22
                    // Datum and datum target share one structure. The view flag and plane come
                    // from its DatumGeneric part, and GetLocation returns the location of the last
                    // text entry that has one.
                    m_drarinixGenericPMIDatum = m_OriginalPMIItemObj.GetPMIESDatumData();//21/22 
                    if (Is_TransForm)
                    {
                        m_drarinixGenericPMIDatum = m_drarinixGenericPMIDatum.GetTransformed(transformationMatrix, 1.0);
                    }
                    if (m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_IsViewNormal == 1 && m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_ViewPlane != null)
                    {
                        location = GetLocation();
                        double[,] TwoDimensionglTransformation = new double[4, 4];
                        GlUtility.ConvertOneDimToTwoDim(m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_ViewPlane, ref TwoDimensionglTransformation);
                        location = MathUtil.Matrix4X4.TransformPoint(TwoDimensionglTransformation, location);
                        TwoDimensionglTransformation = null;
                    }
                    else
                    {
                        location = GetLocation();
                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Dimension:	//18
                    // Dimensions skip the view-plane mapping. GetLocation falls back from the
                    // first main text location to the first dimension-line end point, then to the
                    // first extension-line point.
                    m_drarinixPMIDimension = m_OriginalPMIItemObj.GetPMIESDimensionData();
                    if (Is_TransForm)
                    {
                        m_drarinixPMIDimension = m_drarinixPMIDimension.GetTransformed(transformationMatrix, 1.0);
                    }
                    location = GetLocation();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline://19
                    // Annotation and dimension polylines share one cached field, so only one of
                    // them is meaningful for a node at a time; their anchor is the last polyline
                    // point.
                    m_drarinixPMIPolyLineData = m_OriginalPMIItemObj.GetPMIESPolyLineData();
                    if (Is_TransForm)
                    {
                        m_drarinixPMIPolyLineData = m_drarinixPMIPolyLineData.GetTransformed(transformationMatrix, 1.0);
                    }
                     if (m_drarinixGenericPMIAnnoNode.CCEPMI_IsViewNormal == 1 && m_drarinixGenericPMIAnnoNode.CCEPMI_ViewPlane != null)
                     {
                         location = GetLocation();
                         double[,] TwoDimensionglTransformation = new double[4, 4];
                         GlUtility.ConvertOneDimToTwoDim(m_drarinixGenericPMIAnnoNode.CCEPMI_ViewPlane, ref TwoDimensionglTransformation);
                         location = MathUtil.Matrix4X4.TransformPoint(TwoDimensionglTransformation, location);
                         TwoDimensionglTransformation = null;
                     }
                     else
                     {
                         location = GetLocation();
                     }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline://20
                    // Dimension polylines use the untransformed-in-view last polyline point as
                    // their anchor.
                    m_drarinixPMIPolyLineData = m_OriginalPMIItemObj.GetPMIESPolyLineData();
                    if (Is_TransForm)
                    {
                        m_drarinixPMIPolyLineData = m_drarinixPMIPolyLineData.GetTransformed(transformationMatrix, 1.0);
                    }

                    location = GetLocation();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CoordSys://7
                    // Coordinate systems take their anchor from the first three CoordSys values,
                    // after the parent transform when it applies.
                    m_drarinixCoordinateSystemPMINode = m_OriginalPMIItemObj.GetPMIESCoordinateSystemData();
                    if (Is_TransForm)
                    {
                        m_drarinixCoordinateSystemPMINode = m_drarinixCoordinateSystemPMINode.GetTransformed(transformationMatrix, 1.0);
                    }
                    location = GetLocation();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_POINT://0
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_AXIS://5
                    // Points and axes share the attribute-reference structure, and the anchor is
                    // the first point of its polyline.
                    m_drarinixAttribReferencePMINode = m_OriginalPMIItemObj.GetPMIESAttribReferenceData();
                    if (Is_TransForm)
                    {
                        m_drarinixAttribReferencePMINode = m_drarinixAttribReferencePMINode.GetTransformed(transformationMatrix, 1.0);
                    }
                    location = GetLocation();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_PLANE://6
                    // Planes use the same structure as points and axes but anchor at the centroid
                    // of the polyline points.
                    m_drarinixAttribReferencePMINode = m_OriginalPMIItemObj.GetPMIESAttribReferenceData();
                    if (Is_TransForm)
                    {
                        m_drarinixAttribReferencePMINode = m_drarinixAttribReferencePMINode.GetTransformed(transformationMatrix, 1.0);
                    }
                    // With no polyline dimension, ComputePlaneLocation would return null, so it is
                    // not called and the location stays at the origin.
                    if (m_drarinixAttribReferencePMINode.PolyData.PolyDimension != 0)
                    {
                        location = ComputePlaneLocation();
                    }
                    break;
                // Section arrows fetch no data; the location comes from m_dSecArrowTransMatrix, or
                // the origin when no matrix has been set.
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_SEC_ARROW:
                    location = GetLocation();
                    break;
                // These subtypes keep the origin location; none of them is drawn by DrawPMI.
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_EMPTY://26
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_GDT://8
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_SurfTexture://9
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_WELD://10
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Flag://11
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Connector://12
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_WIRE://13
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CONTROLLPOINT_AND_CONTROLPOLYGON://14
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CROSS_SECTION_CURVE://15
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Layout://16
                case UnifiedInterop.ESDATASUBTYPE.GdtPmi://24
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_VC_LINEAR://25
                    break;
            }
            // The box is collapsed to a single point. Width comes later from UpdatePMIBoundingBox
            // and the callout boxes while DrawPMI runs.
            Box3D ParentBoundingBox = new Box3D();
            // GetLocation can return null only for a plane without data, which the case above
            // never asks for; the check still keeps a default Box3D in that event.
            if (location != null)
            {
                ParentBoundingBox.xmax = ParentBoundingBox.xmin = location[0];
                ParentBoundingBox.ymax = ParentBoundingBox.ymin = location[1];
                ParentBoundingBox.zmax = ParentBoundingBox.zmin = location[2];
            }
            // The box is stored on this node and then passed to UpdateBoundingBox, in that order.
            SetNodeBoundingBox(ParentBoundingBox);
            UpdateBoundingBox(ParentBoundingBox);
        
        
        }//End UpdateBBox

        /// <summary>
        /// Updates bounding box of PMI
        /// </summary>
        private void UpdatePMIBoundingBox(double x, double y, double z)
        {
            // Widens the node box to include one point, axis by axis. A coordinate that is exactly
            // 0 never widens the box on its axis. Example: with x in [1,5] and y in [2,2], the
            // point (0,7,-1) leaves x unchanged, raises ymax to 7 and lowers zmin to -1 if it was
            // larger.
            Box3D nodeBox = GetNodeBoundingBox();
            if (x != 0 && x > nodeBox.xmax)
                nodeBox.xmax = x;
            if (x != 0 && x < nodeBox.xmin)
                nodeBox.xmin = x;
            if (y != 0 && y > nodeBox.ymax)
                nodeBox.ymax = y;
            if (y != 0 && y < nodeBox.ymin)
                nodeBox.ymin = y;
            if (z != 0 && z > nodeBox.zmax)
                nodeBox.zmax = z;
            if (z != 0 && z < nodeBox.zmin)
                nodeBox.zmin = z;

            // Each call stores the whole box and calls UpdateBoundingBox again, once per text,
            // leader and tail point drawn.
            SetNodeBoundingBox(nodeBox);
            UpdateBoundingBox(nodeBox);
        }

        /// <summary>
        /// Render the PMI.
        /// </summary>
        private unsafe void DrawPMI()
        {

            // Only an invisible empty item leaves early; a visible item of any subtype, or an
            // invisible non-empty one, is compiled.
            if (((ISVISIBILE == 0) && (this.GetEsDataSubType() == UnifiedInterop.ESDATASUBTYPE.ES_PMI_EMPTY)))
            {
                return;
            }
            // The old list is deleted before a new one is created under the same id, so the id
            // stays valid across rebuilds.
            if (GlUtility.IsGLList(m_RedrawGLId))
            {
                GlUtility.DeleteGLList(m_RedrawGLId);
            }

            // These state calls come before CreateNewList, and ReDraw makes the same calls before
            // CallList, so the state used when the list is replayed matches the state it was built
            // with.
            GlUtility.GlSettingsON();
            // Point items get GL_LESS blending and a point size of 3 pixels.
            if (m_OriginalPMIItemObj.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.ES_PMI_POINT)
            {
                GlUtility.BlendON(gl.GL_LESS);
                gl.PointSize(3.0f);
                
            }
            // The current line width is saved so it can be restored before the list ends, whatever
            // width the drawing calls leave behind.
            float[] l_lOldLine = new float[1];
            gl.GetFloatv(gl.GL_LINE_WIDTH, l_lOldLine);


            //For Instance Component
            uint l_nEntityId = Convert.ToUInt32(Key);            

            // Everything drawn from here to EndList goes into the list under m_RedrawGLId.
            GlUtility.CreateNewList(m_RedrawGLId);

            float LineWidth = 1.5F;

            // Two names go on the GL name stack, the entity id from Key and then this node's id,
            // so a selection pass can tell which node was hit; they are popped after drawing. Key
            // must convert to a uint or Convert throws.
            GlUtility.GlPushName(l_nEntityId);
            GlUtility.GlPushName(m_NodeID);

            // The color is read from the shared object at compile time, with alpha fixed at 1.
            float[] ColorData = new float[4];
            DRARINIXColor pmiColor = GetColor();
            ColorData[0] = (float)pmiColor.Red;
            ColorData[1] = (float)pmiColor.Green;
            ColorData[2] = (float)pmiColor.Blue;
            ColorData[3] = 1.0f;


            // One font is created per compile and used to measure and draw the older-layout note
            // text.
            Font DefaultFont = new Font("Arial", 10.0f, FontStyle.Regular);

            // The subtype is read from the shared object again, so it must match the one
            // UpdateBBox saw when it filled the cache.
            switch (m_OriginalPMIItemObj.GetEsDataSubtype())
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote://17
                    int l_Version = Convert.ToInt32(m_OriginalPMIItemObj.GetES3DMajorFormatVersion());

                    // Same version test as UpdateBBox: the older branch reads
                    // m_drarinixAttribNotePMINode and the newer one m_drarinixGenericPMIAnnoNode,
                    // each filled only by the matching branch there.
                    if (GeneralUtility.m_MajorFormatVersion > l_Version)//Good
                    {
                        
                        double[] textBoxLocation = new double[3];
                        unsafe
                        {
                            for (int TextDisplay = 0; TextDisplay < m_drarinixAttribNotePMINode.BasicAttrib.NoTextData; ++TextDisplay)
                            {
                                // The location is taken only from text boxes holding exactly three
                                // values; otherwise the previous entry's location is reused, and
                                // for the first entry the origin.
                                if (m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].TextBoxSize == 3)
                                {
                                    double* textBox = m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].TextBox;
                                    textBoxLocation[0] = *textBox;
                                    textBoxLocation[1] = *(textBox + 1);
                                    textBoxLocation[2] = *(textBox + 2);
                                }
                                // Size of the whole string; its height is used below as the
                                // advance after each symbol.
                                SizeF TextSize = GlUtility.GetTextSize(DefaultFont, m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.ToString());
                                int iSymbolCount = m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.GetSymbolCount();
                                // Strings without symbols are drawn in one call at the text-box
                                // location.
                                if (iSymbolCount == 0)
                                {
                                    GlUtility.DrawAnnotationNotes(textBoxLocation, DefaultFont, ColorData, m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.ToString());
                                }
                                else
                                {
                                    // Splits the string at each symbol: the text from the previous
                                    // position up to the symbol is drawn, then the symbol. Symbol
                                    // indexes run from 1 to the symbol count.
                                    int l_PreviousSymbolPosition = 0;
                                    int SymbolPosition = 0;
                                    for (int SymbolIndex = 1; SymbolIndex <= iSymbolCount; ++SymbolIndex)
                                    {
                                        l_PreviousSymbolPosition = SymbolPosition;
                                        UnifiedInterop.CCESYMBOL l_Symbol = m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.GetSymbolByIndex(SymbolIndex);
                                        SymbolPosition = m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.GetSymbolPosition(SymbolIndex, l_Symbol);

                                        String message =null;
                                        // The slice runs from the position after the previous
                                        // symbol up to this symbol's position.
                                        message = m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.GetString(l_PreviousSymbolPosition, SymbolPosition);
                                        // Stepping past the symbol character makes the next slice
                                        // start after it.
                                        SymbolPosition++;
                                        double[] ScreenLocation = new double[3];

                                        if (message != null)
                                        {
                                            GlUtility.DrawAnnotationNotes(textBoxLocation, DefaultFont, ColorData, message);
                                            // To place the next piece, the GL location is
                                            // projected to screen space, moved right by the drawn
                                            // text's width and projected back, so the advance is
                                            // measured in screen units.
                                            GlUtility.ConvertGlPntToScreenPnt(textBoxLocation, ScreenLocation);
                                            ScreenLocation[0] = ScreenLocation[0] + GlUtility.GetTextSize(DefaultFont, message.ToString()).Width;
                                            GlUtility.ConvertScreenPntToGlPnt(ScreenLocation, textBoxLocation);   
                                        }
                                        CCEPMICallout calloutBoxSize = new CCEPMICallout();
                                        // Each symbol is drawn through a new callout object at the
                                        // current location, and the position then advances by the
                                        // full string's text height.
                                        calloutBoxSize.DrawPMISymbol(l_Symbol, textBoxLocation, ColorData, null, 0.0); 
                                        GlUtility.ConvertGlPntToScreenPnt(textBoxLocation, ScreenLocation);
                                        // The advance after a symbol is the height of the whole
                                        // string, not the symbol's own width.
                                        ScreenLocation[0] = ScreenLocation[0] + TextSize.Height;
                                        GlUtility.ConvertScreenPntToGlPnt(ScreenLocation, textBoxLocation);
                                        ScreenLocation = null;
                                    }
                                    // Text after the last symbol, if any, is drawn from
                                    // SymbolPosition to the end of the user data.
                                    if (SymbolPosition < m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.Length)
                                    {
                                        String message;
                                        message = m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.GetString(SymbolPosition, m_drarinixAttribNotePMINode.BasicAttrib.Prime2dText[TextDisplay].UserData.Length);
                                        GlUtility.DrawAnnotationNotes(textBoxLocation, DefaultFont, ColorData, message);
                                    }
                                }
                            }
                            // The note's own polyline block is drawn from a Clone2 copy after all
                            // its text.
                            DrawPolyLineData(m_drarinixAttribNotePMINode.BasicAttrib.PolylineData.Clone2(), ColorData);
                        }
                        textBoxLocation = null;
                    }
                    else//Good
                    {
                        // Newer layout: text, callouts, leaders and tails are all drawn by
                        // Draw_DRARINIXGenericPMIAnnotation from the cached generic annotation.
                        Draw_DRARINIXGenericPMIAnnotation(m_drarinixGenericPMIAnnoNode);
                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Roughness:
                    // Roughness text, leaders and tails are drawn from the cached, possibly
                    // transformed, roughness data.
                    Draw_DRARINIXGenericRoughnessData(m_drarinixGenericPMIRoughness);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Datum:
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    // Both datum kinds share one drawing path.
                    Draw_DRARINIXGenericDatumData(m_drarinixGenericPMIDatum);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                    // The dimension drawing is done by a callout object configured in the helper.
                    Draw_DRARINIXGenericPMIDimension(m_drarinixPMIDimension);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                    // Both polyline subtypes draw from the same cached field with the item color.
                    Draw_PMIPolyLineData(m_drarinixPMIPolyLineData,ColorData);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                    Draw_PMIPolyLineData(m_drarinixPMIPolyLineData, ColorData);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CoordSys:
                    {
                        // The nine CoordSys values are read as three direction triples, drawn as
                        // red, green and blue axes of length 15 with the shared line width.
                        double[] XDir = new double[3];
                        double[] YDir = new double[3];
                        double[] ZDir = new double[3];
                        XDir[0] = m_drarinixCoordinateSystemPMINode.CoordSys[0];
                        XDir[1] = m_drarinixCoordinateSystemPMINode.CoordSys[1];
                        XDir[2] = m_drarinixCoordinateSystemPMINode.CoordSys[2];
                        YDir[0] = m_drarinixCoordinateSystemPMINode.CoordSys[3];
                        YDir[1] = m_drarinixCoordinateSystemPMINode.CoordSys[4];
                        YDir[2] = m_drarinixCoordinateSystemPMINode.CoordSys[5];
                        ZDir[0] = m_drarinixCoordinateSystemPMINode.CoordSys[6];
                        ZDir[1] = m_drarinixCoordinateSystemPMINode.CoordSys[7];
                        ZDir[2] = m_drarinixCoordinateSystemPMINode.CoordSys[8];

                        // The last argument is true and the three colors are fixed, so a
                        // coordinate system ignores the item color.
                        GlUtility.DrawCoordinate(XDir, YDir, ZDir,15, new float[]{1,0,0,1},new float[]{0,1,0,1}, new float[]{0,0,1,1}, LineWidth, true);
                        XDir = null;
                        YDir = null;
                        ZDir = null;
                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_AXIS:
                    {
                        // Axes and planes are forced to blue unless the CAD background-color
                        // setting is on, in which case the item's own color is kept.
                        if (!GeneralSettings.CommonSettings.NeedCADBackGroundColor)
                        {
                            ColorData[0] = 0;
                            ColorData[1] = 0;
                            ColorData[2] = 1;
                        }

                        // The axis starts at the first polyline point and runs along the unit
                        // vector towards the second point.
                        double[] pAxisLocation = GetLocation();
                        double[] pAxisDirection = GetNormal();

                        // Fixed length of 50, independent of the item's data.
                        int Axis_Length = 50;

                        float[] LineColor = new float[]{ColorData[0], ColorData[1], ColorData[2], 1.0f};

                        GlUtility.DrawAxis(pAxisLocation, pAxisDirection,Axis_Length, LineColor,LineWidth);
                      


                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_PLANE:
                   
                    if (!GeneralSettings.CommonSettings.NeedCADBackGroundColor)
                    {
                        ColorData[0] = 0;
                        ColorData[1] = 0;
                        ColorData[2] = 1;
                    }

                    // The plane is drawn at the polyline centroid with the computed normal and
                    // reference direction, size 25, and white as the last color argument.
                    GlUtility.DrawPlane(GetLocation(),GetNormal(),GetRefDirection(),25,ColorData,LineWidth,false,new float[]{1,1,1,1});
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_POINT:
                    // A point is rendered at the first polyline point with the item color, using
                    // the point size set above.
                    GlUtility.RenderPoint(GetLocation(), ColorData);
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_SEC_ARROW:

                    // Without a matrix nothing is drawn. Clipping by plane 0 is switched off
                    // around the arrow so it does not apply to it, and switched back on afterward
                    // regardless of its earlier state.
                    if (null != m_dSecArrowTransMatrix)
                    {
                        double[] dLoc = new double[3];
                        dLoc[0] = m_dSecArrowTransMatrix[3];
                        dLoc[1] = m_dSecArrowTransMatrix[7];
                        dLoc[2] = m_dSecArrowTransMatrix[11];

                        double[] dDir = new double[3];
                        dDir[0] = m_dSecArrowTransMatrix[8];
                        dDir[1] = m_dSecArrowTransMatrix[9];
                        dDir[2] = m_dSecArrowTransMatrix[10];
                        gl.Disable(gl.GL_CLIP_PLANE0);
                        // A length of 5 gives DrawArrow the arguments 6 and 20.
                        double Length = 5;
                        GlUtility.DrawArrow(dLoc, dDir, true, 50, null, Length + 1, Length * 4);
                        gl.Enable(gl.GL_CLIP_PLANE0);


                    }
                    break;

            }
            DefaultFont = null;
            ColorData = null;


            // Names are popped in reverse of the pushes, after all drawing.
            GlUtility.GlPopName();
            GlUtility.GlPopName();
            // The box grown by the drawing helpers is passed on once more after all points have
            // been added.
            UpdateBoundingBox(GetNodeBoundingBox());

            // The saved width is restored before the list ends.
            gl.LineWidth(l_lOldLine[0]);
            GlUtility.EndList();
            GlUtility.GLSettingsOFF();

        }//End DrawPMI

        /// <summary>
        /// Draws each polyline of the cached polyline data as its own connected line. Point indexes
        /// outside 0 to NoOfPolyLinePoints - 1 are skipped, so a bad index shortens the line
        /// instead of failing. Points are read with a stride of 3 regardless of PolyDimension:
        /// index 4 reads values 12, 13 and 14. PolyDimension must be at least 3, since every
        /// point's first three values go to the bounding box.
        /// </summary>
        private unsafe void Draw_PMIPolyLineData(ESCCEPMIPolylineData m_drarinixPMIPolyLineData,float[] ColorData)
        {
            for (int PolyLineIndex = 0; PolyLineIndex < m_drarinixPMIPolyLineData.NoofPolylines; PolyLineIndex++)
            {
                ArrayList Lines = new ArrayList();
                for (int PolyPoints = 0; PolyPoints < m_drarinixPMIPolyLineData.IndividualPolyLinedata[PolyLineIndex].PolylinePointsCount; PolyPoints++)
                {
                    unsafe
                    {
                        int PolyLinePoint = m_drarinixPMIPolyLineData.IndividualPolyLinedata[PolyLineIndex].PolyLinePointIndices[PolyPoints];
                        // A skipped index leaves no gap marker; the points before and after it are
                        // joined directly.
                        if (PolyLinePoint < 0 || PolyLinePoint >= m_drarinixPMIPolyLineData.NoOfPolyLinePoints)
                        {
                            continue;
                        }
                        double[] PolyLinePos = new double[m_drarinixPMIPolyLineData.PolyDimension];
                        for (int PointIndex = 0; PointIndex < m_drarinixPMIPolyLineData.PolyDimension; PointIndex++)
                        {
                            PolyLinePos[PointIndex] = m_drarinixPMIPolyLineData.PolyLinePoints[PolyLinePoint*3+PointIndex];
                        }
                        // Every accepted point widens the node box before the line is drawn.
                        UpdatePMIBoundingBox(PolyLinePos[0], PolyLinePos[1], PolyLinePos[2]);
                        Lines.Add(PolyLinePos);
                        PolyLinePos = null;
                    } 
                }
                // A polyline left with no valid points is not drawn.
                if (Lines.Count > 0)
                {
                   GlUtility.DrawPolyLineData(Lines, ColorData);
                }
                Lines.Clear();
                Lines = null;
            }
        }

        /// <summary>
        /// Draws a dimension through one CCEPMICallout set up with the item's standard, subtype,
        /// color and dimension plane, with offsets of twice the GL text height. The GL text size
        /// comes from the first main text's character size divided by the file's unit conversion
        /// factor, so Parent must be a FileItemNode and DimTextCollection must not be null.
        /// </summary>
        private unsafe void Draw_DRARINIXGenericPMIDimension(ESCCEGenericPMIDimension drarinixGenericPMIDimension)
        {
            float[] ColorData = new float[4];
            DRARINIXColor pmiColor = GetColor();
            ColorData[0] = (float)pmiColor.Red;
            ColorData[1] = (float)pmiColor.Green;
            ColorData[2] = (float)pmiColor.Blue;
            ColorData[3] = 1.0f;          

            CCEPMICallout calloutBoxSize = new CCEPMICallout();
            // Standard, subtype, color and plane are set before DrawDimension, which is the only
            // call that draws.
            calloutBoxSize.CALLOUTPMISTANDARD = m_OriginalPMIItemObj.GetEsStandardtype();
            calloutBoxSize.SetPMIDataSubType(drarinixGenericPMIDimension.PMIType);
            calloutBoxSize.SetCalloutColor(pmiColor);
            calloutBoxSize.SetPlaneDetails(drarinixGenericPMIDimension.DimensionPlane);
            calloutBoxSize.SetHorizontalDisplacement(2 * GlUtility.GL3DTextHeight);
            calloutBoxSize.SetVerticalDisplacement(2 * GlUtility.GL3DTextHeight);
            unsafe
            {
                // Only the first main text entry sets the text height for the whole dimension.
                // Example: character size 5 and a conversion factor of 2.5 give a GL text size of
                // 2.
                double dPMITextHeight = drarinixGenericPMIDimension.DimensionInfo.drarinixDimMainText.DimTextCollection->CCEPMIText_CharSize;
                GlUtility.SetGlTextSize(dPMITextHeight / UnitConvert.GetUnitConversionFactor((Parent as FileItemNode).GetFileUnit()));
            }
            // The dimension type is set last, just before drawing.
            calloutBoxSize.SetDimensionType(drarinixGenericPMIDimension.DimensionType);
            calloutBoxSize.DrawDimension(drarinixGenericPMIDimension.DimensionInfo);//22/5/12
            
        }
        /// <summary>
        /// Draws surface roughness: text at the anchor in the view plane, then leaders attached to
        /// the text callout, then tails. The anchor defaults to the origin and the text direction
        /// to +X when the data has no pointer for them.
        /// </summary>
        private unsafe void Draw_DRARINIXGenericRoughnessData(ESCCEGenericPMIRoughness drarinixGenericPMIRoughness)
        {


            float[] ColorData = new float[4];
            DRARINIXColor pmiColor = GetColor();
            ColorData[0] = (float)pmiColor.Red;
            ColorData[1] = (float)pmiColor.Green;
            ColorData[2] = (float)pmiColor.Blue;
            ColorData[3] = 1.0f;


            // One callout carries the roughness text and provides the corner points the leaders
            // attach to.
            CCEPMICallout calloutBoxSize = new CCEPMICallout();

            calloutBoxSize.CALLOUTPMISTANDARD = m_OriginalPMIItemObj.GetEsStandardtype();
            calloutBoxSize.SetPMIDataSubType(drarinixGenericPMIRoughness.CCEPMI_PMIType);
            calloutBoxSize.SetCalloutColor(pmiColor);
            calloutBoxSize.SetPlaneDetails(drarinixGenericPMIRoughness.CCEPMI_ViewPlane);

            calloutBoxSize.SetHorizontalDisplacement(2 * GlUtility.GL3DTextHeight);
            calloutBoxSize.SetVerticalDisplacement(2 * GlUtility.GL3DTextHeight);
            
            double[] location = new double[3];
            location[0] = 0;
            location[1] = 0;
            location[2] = 0;

            unsafe
            {
                if (drarinixGenericPMIRoughness.CCEPMI_Roughness_AnchorPoint != null)
                {
                    double* AnchorPoint = drarinixGenericPMIRoughness.CCEPMI_Roughness_AnchorPoint;
                    location[0] = *AnchorPoint;
                    location[1] = *(AnchorPoint + 1);
                    location[2] = *(AnchorPoint + 2);
                }
                // The anchor is moved into the view plane before it widens the box and places the
                // callout, so the box and the drawing agree.
                MathUtility.TransformPointToViewPlane(drarinixGenericPMIRoughness.CCEPMI_ViewPlane, location, ref location);
                UpdatePMIBoundingBox(location[0], location[1], location[2]);
                // The anchor position tells the callout which part of its box sits on the anchor.
                calloutBoxSize.SetCalloutLocation(location, drarinixGenericPMIRoughness.CCEPMI_Roughness_AnchorPosition);

                double[] direction = new double[3];
                direction[0] = 1.0;
                direction[1] = 0.0;
                direction[2] = 0.0;

                // The direction pointer, when present, is read as three values.
                if (drarinixGenericPMIRoughness.CCEPMI_Roughness_Direction != null)
                {
                    double* textDirection = drarinixGenericPMIRoughness.CCEPMI_Roughness_Direction;
                    direction[0] = *textDirection;
                    direction[1] = *(textDirection + 1);
                    direction[2] = *(textDirection + 2);
                }
                // The view plane is copied into a 16-value array and built into a 4x4 matrix to
                // rotate the text direction; a view plane with more than 16 values makes the copy
                // throw IndexOutOfRangeException.
                double[] l_TransMatrix = new double[16];

                for (int TranMatrixIndex = 0; TranMatrixIndex < drarinixGenericPMIRoughness.CCEPMI_ViewPlane.Length; TranMatrixIndex++)
                {
                    l_TransMatrix[TranMatrixIndex] = drarinixGenericPMIRoughness.CCEPMI_ViewPlane[TranMatrixIndex];
                }
                double[,] l_TMatrix = new double[4, 4];

                MathUtil.Matrix4X4.CreateTransformationMatrix(l_TransMatrix, ref l_TMatrix);
                direction = MathUtil.VectorMath.Vector3DTran(l_TMatrix, direction);
                l_TMatrix = null;

                // Normalized after the transform so that a scaling view plane does not change the
                // direction's length.
                MathUtil.Vector.Normalize(ref direction);
                calloutBoxSize.SetTextDirection(direction, true);
                
                l_TransMatrix = null;
               
                // With no tails the leader drawing treats the roughness as tail-less and may route
                // the leader along the bottom edge of the callout box.
                bool IsTopTail = false;
                if (drarinixGenericPMIRoughness.CCEPMI_NoTail == 0)
                {
                    IsTopTail = true;
                }
                calloutBoxSize.DrawRoughnessText(drarinixGenericPMIRoughness);
                // GetLeaderTailCalloutPosition allocates an unmanaged array with one position per
                // leader; it is freed right after the leaders are drawn and must not be used after
                // that.
                UnifiedInterop.DRARINIX_CALLOUT_POSITION* l_pcalloutPosition = null;
                GetLeaderTailCalloutPosition (drarinixGenericPMIRoughness.CCEPMI_LeaderPosition,drarinixGenericPMIRoughness.CCEPMI_NoLeader,out l_pcalloutPosition);

                // Leaders must be drawn after DrawRoughnessText, because they attach to the
                // callout's corner points.
                DrawPolyLineLeader(drarinixGenericPMIRoughness.CCEPMI_NoLeader, drarinixGenericPMIRoughness.CCEPMI_Leader, drarinixGenericPMIRoughness.CCEPMI_ViewPlane, ColorData, calloutBoxSize, l_pcalloutPosition, IsTopTail);
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)l_pcalloutPosition);
                // Each tail is drawn in the view plane and widens the node box.
                for (int TailIndex = 0; TailIndex < drarinixGenericPMIRoughness.CCEPMI_NoTail; ++TailIndex)
                {
                   DrawPolyLineTail(drarinixGenericPMIRoughness.CCEPMI_Tail[TailIndex], drarinixGenericPMIRoughness.CCEPMI_ViewPlane, ColorData);
                }
                direction = null;
            }
            location = null;
        }
        /// <summary>
        /// Draws a datum's upper and lower text blocks into one shared array of callouts, then each
        /// callout's text and frame, then the leaders attached to the first callout.
        /// </summary>
        private unsafe void Draw_DRARINIXGenericDatumData(ESCCEGenericPMIDatum  m_drarinixGenericPMIDatum)
        {
            float[] ColorData = new float[4];
            DRARINIXColor pmiColor = GetColor();
            ColorData[0] = (float)pmiColor.Red;
            ColorData[1] = (float)pmiColor.Green;
            ColorData[2] = (float)pmiColor.Blue;
            ColorData[3] = 1.0f;            
            
            // Stays null when the datum has no text, and then neither callouts nor leaders are
            // drawn.
            CCEPMICallout[] callOutPoints = null;

            // Both the count and the pointer must be set for the upper block to be used.
            if (m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_NoTextLineCollection != 0  && m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_TextLineCollection != null)
            {
                callOutPoints = new CCEPMICallout[m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_NoTextLineCollection];
                Draw_CCEPMIDatumTextData(true, m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_NoTextLineCollection, m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_TextLineCollection, m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_ViewPlane, ref callOutPoints);
            }
            // The lower block reuses the same array and only grows it when it has more entries, so
            // lower entry i configures the same callout as upper entry i. Example: 2 upper and 3
            // lower entries give an array of 3 in which callouts 0 and 1 hold both upper and lower
            // lines.
            if (m_drarinixGenericPMIDatum.CCEPMI_NoTextLineCollection_Lower !=0 && m_drarinixGenericPMIDatum.CCEPMI_TextLineCollection_Lower != null)
            {
                if (callOutPoints == null)
                {
                    callOutPoints = new CCEPMICallout[m_drarinixGenericPMIDatum.CCEPMI_NoTextLineCollection_Lower];
                }
                else if (callOutPoints.Length < m_drarinixGenericPMIDatum.CCEPMI_NoTextLineCollection_Lower)
                {
                    Array.Resize(ref callOutPoints, m_drarinixGenericPMIDatum.CCEPMI_NoTextLineCollection_Lower);
                }
                Draw_CCEPMIDatumTextData(false, m_drarinixGenericPMIDatum.CCEPMI_NoTextLineCollection_Lower, m_drarinixGenericPMIDatum.CCEPMI_TextLineCollection_Lower, m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_ViewPlane, ref callOutPoints);
            }
            // Callouts are drawn only after both blocks have been filled, so a shared callout
            // shows its upper and lower lines together.
            if (callOutPoints != null)
            {
                for (int iTextIndex = 0; iTextIndex < callOutPoints.Length; iTextIndex++)
                {
                    callOutPoints[iTextIndex].DrawTextDetails();
                    callOutPoints[iTextIndex].DrawCallout();
                    // After each callout is drawn it widens the node box; the box is read,
                    // extended by the callout and stored back every time.
                    Box3D l_CalloutBox = GetNodeBoundingBox();
                    callOutPoints[iTextIndex].UpdateCalloutPMIBoundingBox(ref l_CalloutBox);
                    SetNodeBoundingBox(l_CalloutBox);
                }
            }
            if (callOutPoints != null)
            {
                // Leaders attach to callout 0 and use the datum's single leader position, passed
                // by address.
                DrawPolyLineData(m_drarinixGenericPMIDatum.DatumGeneric, m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_ViewPlane, ColorData, callOutPoints[0], m_drarinixGenericPMIDatum.DRARINIX_LeaderPosition);
            }
            
        }
       
        /// <summary>
        /// Sets up one callout per text entry: standard, color, subtype, view plane, GL text size
        /// in file units, location in the view plane, spacing, line count and line text. Upper
        /// entries set the upper lines and lower entries the lower lines, so one callout can carry
        /// both. CalloutPoint must have at least NoTextCollection elements.
        /// </summary>
        private unsafe void Draw_CCEPMIDatumTextData(bool IsUpperText, int NoTextCollection, ESCCEPMITextData* TextCollection, double[] glTransformation, ref CCEPMICallout[] CalloutPoint)
        {
            DRARINIXColor pmiColor = GetColor();

            // Parent must be a FileItemNode; the factor divides every character size below.
            // Example: character size 5 with a factor of 2.5 sets a GL text size of 2.
            double PmiUnitConvert = UnitConvert.GetUnitConversionFactor((Parent as FileItemNode).GetFileUnit());
            // One location array is reused for all entries, so an entry with no location keeps the
            // previous entry's location, and the first such entry gets the origin.
            double[] Location = new double[3];
            for (int TextIndex = 0; TextIndex < NoTextCollection; TextIndex++)
            {
                unsafe
                {
                    // The callout is configured before its text is filled, since the text filling
                    // uses the same plane and text size.
                    CalloutPoint[TextIndex].CALLOUTPMISTANDARD = m_OriginalPMIItemObj.GetEsStandardtype();
                    CalloutPoint[TextIndex].SetCalloutColor(pmiColor);
                    CalloutPoint[TextIndex].SetPMIDataSubType(GetEsDataSubType());
                    CalloutPoint[TextIndex].SetPlaneDetails(glTransformation);
                    double charSize = TextCollection[TextIndex].CCEPMIText_CharSize;
                    GlUtility.SetGlTextSize(charSize / PmiUnitConvert);
                    // Only entries with a location move into the view plane and widen the box.
                    if (TextCollection[TextIndex].DRARINIX_PMIText_Location != null)
                    {
                        Location[0] = *TextCollection[TextIndex].DRARINIX_PMIText_Location;
                        Location[1] = *(TextCollection[TextIndex].DRARINIX_PMIText_Location + 1);
                        Location[2] = *(TextCollection[TextIndex].DRARINIX_PMIText_Location + 2);
                        MathUtility.TransformPointToViewPlane(glTransformation, Location, ref Location);
                        UpdatePMIBoundingBox(Location[0], Location[1], Location[2]);
                    }
                    // Default spacing is four text heights; boxed callouts get two.
                    CalloutPoint[TextIndex].SetHorizontalDisplacement(4 * GlUtility.GL3DTextHeight);
                    CalloutPoint[TextIndex].SetVerticalDisplacement(4 * GlUtility.GL3DTextHeight);
                    // The callout type is set after spacing, so the boxed override above must stay
                    // ahead of SetCalloutType only in the order written here.
                    if (TextCollection[TextIndex].DRARINIX_PMIText_CalloutType == DRARINIX_CALLOUT_TYPE.CalloutBox)
                    {
                        CalloutPoint[TextIndex].SetHorizontalDisplacement(2 * GlUtility.GL3DTextHeight);
                        CalloutPoint[TextIndex].SetVerticalDisplacement(2 * GlUtility.GL3DTextHeight);
                    }
                    CalloutPoint[TextIndex].SetCalloutType(TextCollection[TextIndex].DRARINIX_PMIText_CalloutType);
                    // The flag decides whether the line count goes to the upper or the lower block
                    // of the callout.
                    if (IsUpperText)
                    {
                        CalloutPoint[TextIndex].SetNoUpperTextLines(TextCollection[TextIndex].CCEPMIText_NoLInes);
                    }
                    else
                        CalloutPoint[TextIndex].SetNoLowerTextLines(TextCollection[TextIndex].CCEPMIText_NoLInes);

                    // Every line is filled with isTop2Bottom set to true.
                    for (int loop_Count = 0; loop_Count < TextCollection[TextIndex].CCEPMIText_NoLInes; ++loop_Count)
                    {
                        FillTextSequenceinCallout(IsUpperText,true, glTransformation, TextCollection[TextIndex], loop_Count, ref CalloutPoint[TextIndex]);
                    }
                    // The location is set last, after type, spacing and text are in place.
                    CalloutPoint[TextIndex].SetCalloutLocation(Location, TextCollection[TextIndex].DRARINIX_PMIText_CalloutPosition);
                }
            }
            Location = null;
        }
        
        /// <summary>
        /// Annotation counterpart of Draw_CCEPMIDatumTextData: callouts also get the item's display
        /// font and a tail type, spacing is one text height, and all lines go to the upper block.
        /// CalloutPoint must have at least NoTextCollection elements.
        /// </summary>
        private unsafe void Draw_CCEPMITextData(int NoTextCollection, ESCCEPMITextData* TextCollection, double[] glTransformation,ESCCETail* drarinixTailDetail, ref CCEPMICallout[] CalloutPoint)
        {
            DRARINIXColor pmiColor = GetColor();

            double PmiUnitConvert = UnitConvert.GetUnitConversionFactor((Parent as FileItemNode).GetFileUnit());
            double[] Location = new double[3];
            for (int TextIndex = 0; TextIndex < NoTextCollection; TextIndex++)
            {
                unsafe
                {
                    CalloutPoint[TextIndex].CALLOUTPMISTANDARD = m_OriginalPMIItemObj.GetEsStandardtype();
                    CalloutPoint[TextIndex].SetCalloutColor(pmiColor);
                    CalloutPoint[TextIndex].SetPMIDataSubType(GetEsDataSubType());
                    CalloutPoint[TextIndex].SetPlaneDetails(glTransformation);
                    // The font handle comes from the shared object, so every node over it uses the
                    // same font.
                    IEsFont DisplayFont = GetDisplayFontHandle();

                    CalloutPoint[TextIndex].SetDisplayFontHandle(DisplayFont);
                    double charSize = TextCollection[TextIndex].CCEPMIText_CharSize;
                    GlUtility.SetGlTextSize(charSize / PmiUnitConvert);
                    // The tail type comes from the first tail only, and only for entries with a
                    // location; otherwise it stays TailNone.
                    DRARINIX_TAIL_TYPE tailType = DRARINIX_TAIL_TYPE.TailNone;
                    if (TextCollection[TextIndex].DRARINIX_PMIText_Location != null)
                    {
                        Location[0] = *TextCollection[TextIndex].DRARINIX_PMIText_Location;
                        Location[1] = *(TextCollection[TextIndex].DRARINIX_PMIText_Location + 1);
                        Location[2] = *(TextCollection[TextIndex].DRARINIX_PMIText_Location + 2);
                        // A null tail pointer leaves the type at TailNone.
                        if (drarinixTailDetail != null)
                        {
                           tailType = drarinixTailDetail->DRARINIXTail_Type;
                        }
                        CalloutPoint[TextIndex].SetCalloutTailType(tailType);
                        MathUtility.TransformPointToViewPlane(glTransformation, Location, ref Location);
                        UpdatePMIBoundingBox(Location[0], Location[1], Location[2]);
                    }
                    // Spacing is one text height, half of what datum callouts use.
                    CalloutPoint[TextIndex].SetHorizontalDisplacement(GlUtility.GL3DTextHeight);
                    CalloutPoint[TextIndex].SetVerticalDisplacement(GlUtility.GL3DTextHeight);
                    CalloutPoint[TextIndex].SetCalloutType(TextCollection[TextIndex].DRARINIX_PMIText_CalloutType);

                    CalloutPoint[TextIndex].SetNoUpperTextLines(TextCollection[TextIndex].CCEPMIText_NoLInes);
                    // Text runs top to bottom unless the tail is a plain line.
                    bool isTop2Bottom = false;
                    if (tailType != DRARINIX_TAIL_TYPE.TailLine)
                    {
                        isTop2Bottom = true;
                    }
                    for (int loop_Count = 0; loop_Count < TextCollection[TextIndex].CCEPMIText_NoLInes; ++loop_Count)
                    {
                        // Each line is filled into the upper block with the flow direction chosen
                        // above.
                        FillTextSequenceinCallout(true,isTop2Bottom, glTransformation, TextCollection[TextIndex], loop_Count, ref CalloutPoint[TextIndex]);
                    }
                    // As in the datum version, an entry without a location reuses the previous
                    // entry's location.
                    CalloutPoint[TextIndex].SetCalloutLocation(Location, TextCollection[TextIndex].DRARINIX_PMIText_CalloutPosition);
                }
            }
            Location = null;
        }
        /// <summary>
        /// Fills the strings of one text line into the callout.
        /// </summary>
        private unsafe void FillTextSequenceinCallout(bool IsUpperText ,bool isTop2Bottom, double[] glTransformation, ESCCEPMITextData TextCollection, int NoLines, ref CCEPMICallout calloutBoxSize)
        {
            // NoLines is the index of the line being filled, not a count. For each string in that
            // line the text direction is recomputed (default +X, else the entry's direction,
            // rotated by the view plane and normalized), set on the callout, and the string's user
            // data is added as a Clone2 copy.
            double[] direction = new double[3];
            int noOfString = TextCollection.CCEPMIText_DataInLineCollection[NoLines].CCEPMIText_NoString;
            for (int StringIndex = 0; StringIndex < noOfString; ++StringIndex)
            {
                direction[0] = 1.0;
                direction[1] = 0.0;
                direction[2] = 0.0;

                // The entry's direction pointer, when present, replaces the +X default.
                if (TextCollection.DRARINIX_PMIText_Direction != null)
                {
                    double* textDirection = TextCollection.DRARINIX_PMIText_Direction;
                    direction[0] = *textDirection;
                    direction[1] = *(textDirection + 1);
                    direction[2] = *(textDirection + 2);
                }
                double[] l_TransMatrix = new double[16];

                // glTransformation must have at most 16 values for this copy.
                for (int TranMatrixIndex = 0; TranMatrixIndex < glTransformation.Length; TranMatrixIndex++)
                {
                    l_TransMatrix[TranMatrixIndex] = glTransformation[TranMatrixIndex];
                }
                double[,] l_TMatrix = new double[4, 4];

                // Same rotation as in the roughness drawing: 16 values into a 4x4 matrix, then the
                // direction is transformed.
                MathUtil.Matrix4X4.CreateTransformationMatrix(l_TransMatrix, ref l_TMatrix);
                direction = MathUtil.VectorMath.Vector3DTran(l_TMatrix, direction);
                l_TMatrix = null;

                MathUtil.Vector.Normalize(ref direction);
                calloutBoxSize.SetTextDirection(direction, isTop2Bottom);
                l_TransMatrix = null;
                // Upper or lower block is chosen by the flag the caller passed, and each string is
                // added under the same line index.
                if (IsUpperText)
                    calloutBoxSize.SetUpperText(NoLines, TextCollection.CCEPMIText_DataInLineCollection[NoLines].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.Clone2());
                else
                    calloutBoxSize.SetLowerText(NoLines, TextCollection.CCEPMIText_DataInLineCollection[NoLines].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.Clone2());
            }
            direction = null;
        }

        /// <summary>
        /// Draws a generic annotation: builds one callout per text entry through
        /// Draw_CCEPMITextData, draws each with its text and frame, widens the node box by it, then
        /// draws leaders and tails against the first callout. When the note has no text
        /// callOutPoints stays null, and the last call returns without drawing leaders or tails.
        /// </summary>
        private unsafe void Draw_DRARINIXGenericPMIAnnotation(ESCCEGenericPMIAnnotation m_drarinixGenericPMINode)
        {
            float[] ColorData = new float[4];
            DRARINIXColor pmiColor = GetColor();
            ColorData[0] = (float)pmiColor.Red;
            ColorData[1] = (float)pmiColor.Green;
            ColorData[2] = (float)pmiColor.Blue;
            ColorData[3] = 1.0f;

            CCEPMICallout[] callOutPoints = null;
            // Both the count and the pointer must be set for any text to be built.
            if (m_drarinixGenericPMINode.CCEPMI_NoTextLineCollection != 0 && m_drarinixGenericPMINode.CCEPMI_TextLineCollection != null)
            {
                callOutPoints = new CCEPMICallout[m_drarinixGenericPMINode.CCEPMI_NoTextLineCollection];
                Draw_CCEPMITextData(m_drarinixGenericPMINode.CCEPMI_NoTextLineCollection, m_drarinixGenericPMINode.CCEPMI_TextLineCollection, m_drarinixGenericPMINode.CCEPMI_ViewPlane,m_drarinixGenericPMINode.CCEPMI_Tail, ref callOutPoints);
            }
            if (callOutPoints != null)
            {
                for (int iTextIndex = 0; iTextIndex < callOutPoints.Length; iTextIndex++)
                {
                    // Callouts are flagged screen-normal when the note's view-normal flag is 1.
                    callOutPoints[iTextIndex].IsScreenNormal = (m_drarinixGenericPMINode.CCEPMI_IsViewNormal ==1)? true : false;
                    callOutPoints[iTextIndex].DrawTextDetails();
                    callOutPoints[iTextIndex].DrawCallout();
                    Box3D l_CalloutBox = GetNodeBoundingBox();
                    callOutPoints[iTextIndex].UpdateCalloutPMIBoundingBox(ref l_CalloutBox);
                    SetNodeBoundingBox(l_CalloutBox);
                }
            }
            // The array overload returns at once for a null array, so notes without text draw no
            // leaders or tails.
            DrawPolyLineData(m_drarinixGenericPMINode, m_drarinixGenericPMINode.CCEPMI_ViewPlane, ColorData, callOutPoints);
            
            
        }
        /// <summary>
        /// Computes where text starts relative to its anchor in the view plane. The local named
        /// direction receives the cross product of the view normal and the text direction through
        /// the ref argument, while yDirection receives the returned text direction. The anchor
        /// moves along direction by -OneStringAvg/2 with no tail or by LeaderLength with a tail,
        /// plus an alignment-dependent share of MaxStringLength along yDirection.
        /// </summary>
        private double[] FindTextOpenGLLocation(double[] Location, double[] glTransformation, ESCCEPMITextData cCEPMITextData, int NoLines, DRARINIX_TAIL_TYPE TailType)
        {
            ESDATASUBTYPE l_PMIType = GetEsDataSubType();
            double[] TextLocation = new double[3];
            TextLocation[0] = Location[0];
            TextLocation[1] = Location[1];
            TextLocation[2] = Location[2];
            
            NoLines = NoLines - 1;

            double MaxStringLength = 0;
            double OneStringAvg = 0;
            // The anchor was copied into TextLocation before this check, and Location is then
            // mapped into the view plane in place.
            if (Location != null)
            {
                MathUtil.MathUtility.TransformPointToViewPlane(glTransformation, Location, ref Location);

                double[] direction = new double[3];
                double[] yDirection = new double[3];
                // FindStringDetailsAndDirection writes its fourth argument as the tallest string
                // height, so OneStringAvg holds a height, not an average.
                yDirection = FindStringDetailsAndDirection(glTransformation, cCEPMITextData, ref MaxStringLength, ref OneStringAvg,ref direction);
                

                // Example: OneStringAvg 10 gives a LeaderLength of 3.2.
                double LeaderLength = OneStringAvg * 0.32;
                switch (cCEPMITextData.DRARINIX_PMIText_CalloutPosition)
                {
                    // Left-centre, left-top and centre-top use only the first offset. With
                    // OneStringAvg 10, no tail and direction (0,1,0), the anchor (1,1,0) becomes
                    // (1,-4,0).
                    case DRARINIX_CALLOUT_POSITION.TextAlignLeftCenter://1
                    case DRARINIX_CALLOUT_POSITION.TextAlignLeftTop://3
                    case DRARINIX_CALLOUT_POSITION.TextAlignCenterTop://7
                        if (TailType == DRARINIX_TAIL_TYPE.TailNone)
                        {
                            TextLocation[0] = Location[0] + direction[0] * (-1 * OneStringAvg / 2);
                            TextLocation[1] = Location[1] + direction[1] * (-1 * OneStringAvg / 2);
                            TextLocation[2] = Location[2] + direction[2] * (-1 * OneStringAvg / 2);
                        }
                        else
                        {
                            TextLocation[0] = Location[0] + direction[0] * LeaderLength;
                            TextLocation[1] = Location[1] + direction[1] * LeaderLength;
                            TextLocation[2] = Location[2] + direction[2] * LeaderLength;
                        }
                        break;

                    // Bottom alignments also move back by half the longest line along yDirection;
                    // with MaxStringLength 40 that is 20 units.
                    case DRARINIX_CALLOUT_POSITION.TextAlignLeftBottom://5
                    case DRARINIX_CALLOUT_POSITION.TextAlignRightBottom://6
                    case DRARINIX_CALLOUT_POSITION.TextAlignCenterBottom://9
                        if (TailType == DRARINIX_TAIL_TYPE.TailNone)
                        {
                            TextLocation[0] = Location[0] + direction[0] * (-1 * OneStringAvg / 2) + yDirection[0] * (-1 * MaxStringLength / 2);
                            TextLocation[1] = Location[1] + direction[1] * (-1 * OneStringAvg / 2) + yDirection[1] * (-1 * MaxStringLength / 2);
                            TextLocation[2] = Location[2] + direction[2] * (-1 * OneStringAvg / 2) + yDirection[2] * (-1 * MaxStringLength / 2);
                        }
                        else
                        {
                            TextLocation[0] = Location[0] + direction[0] * LeaderLength + yDirection[0] * (-1 * MaxStringLength / 2);
                            TextLocation[1] = Location[1] + direction[1] * LeaderLength + yDirection[1] * (-1 * MaxStringLength / 2);
                            TextLocation[2] = Location[2] + direction[2] * LeaderLength + yDirection[2] * (-1 * MaxStringLength / 2);
                        }
                        break;

                    // Right and centre alignments move back by the whole longest line along
                    // yDirection.
                    case DRARINIX_CALLOUT_POSITION.TextAlignRightCenter://2
                    case DRARINIX_CALLOUT_POSITION.TextAlignRightTop://4
                    case DRARINIX_CALLOUT_POSITION.TextAlignCenter://8
                        if (TailType == DRARINIX_TAIL_TYPE.TailNone)
                        {
                            TextLocation[0] = Location[0] + direction[0] * (-1 * OneStringAvg / 2) + yDirection[0] * (-1 * MaxStringLength);
                            TextLocation[1] = Location[1] + direction[1] * (-1 * OneStringAvg / 2) + yDirection[1] * (-1 * MaxStringLength);
                            TextLocation[2] = Location[2] + direction[2] * (-1 * OneStringAvg / 2) + yDirection[2] * (-1 * MaxStringLength);
                        }
                        else
                        {
                            TextLocation[0] = Location[0] + direction[0] * LeaderLength + yDirection[0] * (-1 * MaxStringLength);
                            TextLocation[1] = Location[1] + direction[1] * LeaderLength + yDirection[1] * (-1 * MaxStringLength);
                            TextLocation[2] = Location[2] + direction[2] * LeaderLength + yDirection[2] * (-1 * MaxStringLength);
                        }
                        break;
                   
                    // TextLocation was copied before Location was mapped into the view plane, so
                    // an undefined alignment returns the unmapped anchor.
                    case DRARINIX_CALLOUT_POSITION.TextAlignUndefined://0
                        break;
                }
                yDirection = null;
                direction = null;
            }
            return TextLocation;
        }

        /// <summary>
        /// Returns the normalized text direction, +X by default, rotated by the view plane, and
        /// through yDirection the cross product of the view-plane normal with it. It also measures
        /// every line: length sums GlStringLength of each string or piece plus GL3DSymbolWidth per
        /// symbol, height is the largest GlStringWidth, and the maxima over lines go to
        /// MaxStringLength and MaxStringHeight. Both are only raised, so callers pass in 0.
        /// </summary>
        private unsafe double[] FindStringDetailsAndDirection(double[] glTransformation, ESCCEPMITextData cCEPMITextData, ref double MaxStringLength, ref double MaxStringHeight, ref double[] yDirection)
        {
            double[] direction = new double[3];
            // The entry's own direction is used when it has one.
            if (cCEPMITextData.DRARINIX_PMIText_Direction != null)
            {
                double* textDirection = cCEPMITextData.DRARINIX_PMIText_Direction;
                direction[0] = *textDirection;
                direction[1] = *(textDirection + 1);
                direction[2] = *(textDirection + 2);
            }
            else
            {
                direction[0] = 1.0;
                direction[1] = 0.0;
                direction[2] = 0.0;
            }
            // glTransformation must have at most 16 values for this copy.
            double[] l_TransMatrix = new double[16];

            for (int TranMatrixIndex = 0; TranMatrixIndex < glTransformation.Length; TranMatrixIndex++)
            {
                l_TransMatrix[TranMatrixIndex] = glTransformation[TranMatrixIndex];
            }
            double[,] l_TMatrix = new double[4, 4];

            MathUtil.Matrix4X4.CreateTransformationMatrix(l_TransMatrix, ref l_TMatrix);
            direction = MathUtil.VectorMath.Vector3DTran(l_TMatrix, direction);

            MathUtil.Vector.Normalize(ref direction);
            l_TMatrix = null;
            l_TransMatrix = null;

            // The normal is taken from values 2, 6 and 10 of the 16-value view plane.
            double[] ViewPlaneNormal=new double[3];
            ViewPlaneNormal[0] = glTransformation[2];
            ViewPlaneNormal[1] = glTransformation[6];
            ViewPlaneNormal[2] = glTransformation[10];
            // The cross product is not normalized here; it has unit length only when the normal
            // and the text direction are perpendicular unit vectors.
            yDirection = MathUtil.Vector.Cross(ViewPlaneNormal, direction);

            // Lengths and heights restart at zero for each line, so the maxima compare whole
            // lines.
            for (int NoofLinesIndex = 0; NoofLinesIndex < cCEPMITextData.CCEPMIText_NoLInes; NoofLinesIndex++)
            {
                double l_LineStringLength = 0;
                double l_LineHeight = 0; // all are in millimeter
                int noOfString = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_NoString;
                for (int StringIndex = 0; StringIndex < noOfString; ++StringIndex)
                {
                    String message;
                    int SymbolCount = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.GetSymbolCount();
                    // Plain strings are measured whole.
                    if (SymbolCount == 0)
                    {
                        message = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.ToString();
                        l_LineStringLength = l_LineStringLength + GlUtility.GlStringLength(message);
                        if (GlUtility.GlStringWidth(message) > l_LineHeight)
                        {
                            l_LineHeight = GlUtility.GlStringWidth(message);
                        }
                    }
                    else
                    {
                        // For strings with symbols, each symbol adds a fixed width and the text
                        // before it is measured; SymbolPosition is stepped past each symbol
                        // character.
                        int SymbolPosition = 0;
                        int l_PreviousPosition = 0;
                        for (int symbolIndex = 1; symbolIndex <= SymbolCount; ++symbolIndex)
                        {
                            l_PreviousPosition = SymbolPosition;

                            UnifiedInterop.CCESYMBOL l_Symbol = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.GetSymbolByIndex(symbolIndex);
                            SymbolPosition = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.GetSymbolPosition(symbolIndex, l_Symbol);

                            message = null;
                            message = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.GetString(l_PreviousPosition, SymbolPosition);
                            SymbolPosition++;
                            // Each symbol counts as GL3DSymbolWidth regardless of which symbol it
                            // is.
                            l_LineStringLength = l_LineStringLength + GlUtility.GL3DSymbolWidth;
                            if (message != null)
                            {
                                l_LineStringLength = l_LineStringLength + GlUtility.GlStringLength(message);
                                if (GlUtility.GlStringWidth(message) > l_LineHeight)
                                {
                                    l_LineHeight = GlUtility.GlStringWidth(message);
                                }
                            }

                            // The text from just past the current symbol to the end of the string
                            // is measured after each symbol as well.
                            if (SymbolPosition < cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.Length)
                            {
                                int len = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.Length;
                                String Text = cCEPMITextData.CCEPMIText_DataInLineCollection[NoofLinesIndex].CCEPMIText_StringCollection[StringIndex].DRARINIX_PMIText_UserDataCollection.GetString(SymbolPosition, len);
                                l_LineStringLength = l_LineStringLength + GlUtility.GlStringLength(Text);
                                if (GlUtility.GlStringWidth(Text) > l_LineHeight)
                                {
                                    l_LineHeight = GlUtility.GlStringWidth(Text);
                                }
                            }
                        }
                    }
                }

                // Only the longest line and the tallest piece are kept.
                if (l_LineStringLength > MaxStringLength)
                {
                    MaxStringLength = l_LineStringLength;
                }
                if (l_LineHeight > MaxStringHeight)
                {
                    MaxStringHeight = l_LineHeight;
                }

            }

            return direction;
        }

        /// <summary>
        /// Draws leaders with the tail-none flag off, so the roughness bottom-edge routing is never
        /// used from this overload.
        /// </summary>
        private unsafe void DrawPolyLineLeader(int NoLeader, ESCCELeader* LeaderCollection, double[] glTransformation, float[] ColorData, CCEPMICallout  callOutPoints, DRARINIX_CALLOUT_POSITION* calloutPos)
        {
            DrawPolyLineLeader(NoLeader, LeaderCollection, glTransformation, ColorData, callOutPoints, calloutPos, false);
        }
        /// <summary>
        /// Draws each leader as a polyline in the view plane, first extending it to the callout
        /// when the callout has corner points and the leader's position is defined.
        /// CalloutBoxCenter routes to the box; any other defined position ends where the line from
        /// the last point meets the callout at that position. The first segment carries the
        /// leader's arrow type, the rest none. calloutPos must hold one entry per leader.
        /// </summary>
        private unsafe void DrawPolyLineLeader(int NoLeader,ESCCELeader* LeaderCollection, double[] glTransformation, float[] ColorData, CCEPMICallout callOutPoints, DRARINIX_CALLOUT_POSITION* calloutPos, bool l_bIsTailNone)
        {
            int noLeaders = 0;
            // A zero count or a null collection draws nothing.
            if (NoLeader > 0 && LeaderCollection != null)
            {
                noLeaders = 0;
                //Note: For text which uses Callout box, only first leader needs to be drawn
                for (; noLeaders < NoLeader; ++noLeaders)
                {
                    ArrayList Lines = new ArrayList();
                    for (int PointsIndex = 0; PointsIndex < LeaderCollection[noLeaders].DRARINIXLeader_NoPoints; PointsIndex++)
                    {
                        // Each point is mapped into the view plane and widens the node box before
                        // any segment is drawn.
                        double[] PointPos = new double[3];
                        PointPos[0] = *LeaderCollection[noLeaders].DRARINIXLeader_PointCollection[PointsIndex].DRARINIXPointData;
                        PointPos[1] = *(LeaderCollection[noLeaders].DRARINIXLeader_PointCollection[PointsIndex].DRARINIXPointData + 1);
                        PointPos[2] = *(LeaderCollection[noLeaders].DRARINIXLeader_PointCollection[PointsIndex].DRARINIXPointData + 2);
                        MathUtil.MathUtility.TransformPointToViewPlane(glTransformation, PointPos, ref PointPos);
                        UpdatePMIBoundingBox(PointPos[0], PointPos[1], PointPos[2]);
                        Lines.Add(PointPos);
                        PointPos = null;
                    }
                    // The leader is extended only when the callout has corners and the leader has
                    // at least one point.
                    if (callOutPoints.GetCallOutCornerPoints() != null && callOutPoints.GetCallOutCornerPoints().Count > 0 && Lines != null && Lines.Count >= 1)
                    {
                        // Positions come from the array filled by GetLeaderTailCalloutPosition,
                        // one per leader.
                        DRARINIX_CALLOUT_POSITION l_LeaderPosition = calloutPos[noLeaders];

                        // Undefined positions leave the leader as given, without attachment to the
                        // callout.
                        if (l_LeaderPosition != DRARINIX_CALLOUT_POSITION.TextAlignUndefined)
                        {
                            if (l_LeaderPosition == DRARINIX_CALLOUT_POSITION.CalloutBoxCenter)
                            {
                                // The leader's last point is the start for all distance
                                // comparisons below.
                                double[] Start = null;
                                if (Lines != null && Lines.Count > 0)
                                    Start = (double[])Lines[Lines.Count - 1];

                                // Corners 0 to 3 are read as TopLeft, BottomLeft, BottomRight and
                                // TopRight.
                                ArrayList availableCorners = callOutPoints.GetCallOutCornerPoints();
                                double[] TopLeft = (double[])availableCorners[0];
                                double[] BottomLeft = (double[])availableCorners[1];
                                double[] BottomRight = (double[])availableCorners[2];
                                double[] TopRight = (double[])availableCorners[3];

                                double[] pntOnLine = new double[3];
                                double[] direction = new double[3];

                                // pntOnLine becomes the midpoint of the bottom edge. Example:
                                // bottom corners (0,0,0) and (10,0,0) give (5,0,0).
                                double distance = MathUtil.Vector.Distance(BottomLeft, BottomRight); 

                                MathUtil.Vector.FindUnitVector(BottomLeft, BottomRight, direction);

                                MathUtil.Vector.FindEndPoint(BottomLeft, distance / 2, direction, pntOnLine);

                                // Tail-less roughness: the nearest of bottom-left, bottom middle
                                // and bottom-right is found and two points are appended, so the
                                // leader reaches it and then runs along the bottom edge. Example:
                                // distances 4, 3 and 6 pick the middle, appending pntOnLine and
                                // then BottomRight.
                                if (l_bIsTailNone && GetEsDataSubType() == ESDATASUBTYPE.Roughness)
                                {
                                    if (BottomLeft != null && BottomRight != null)
                                    {
                                        ArrayList distanceArray = new ArrayList();

                                        distanceArray.Add(MathUtil.Vector.Distance(Start, BottomLeft));
                                        distanceArray.Add(MathUtil.Vector.Distance(Start, pntOnLine));
                                        distanceArray.Add(MathUtil.Vector.Distance(Start, BottomRight));
                                        // The unsorted list keeps the original order, so IndexOf
                                        // finds which candidate is nearest; on equal distances it
                                        // returns the lower index.
                                        ArrayList distanceSorted = (ArrayList)distanceArray.Clone();
                                        distanceSorted.Sort();
                                        double leastDistnace = (double)distanceSorted[0];
                                        int indexOfLeasetDist = distanceArray.IndexOf(leastDistnace);
                                        switch (indexOfLeasetDist)
                                        {
                                            case 0:
                                                Lines.Add(BottomLeft);
                                                Lines.Add(BottomRight);
                                                break;
                                            case 1:
                                                Lines.Add(pntOnLine);
                                                Lines.Add(BottomRight);
                                                break;
                                            case 2:
                                                Lines.Add(BottomRight);
                                                Lines.Add(BottomLeft);
                                                break;
                                        }
                                        distanceArray.Clear();
                                        distanceArray = null;
                                    }
                                }
                                else if (GetEsDataSubType() == ESDATASUBTYPE.AnnotationNote || GetEsDataSubType() == ESDATASUBTYPE.AnnotationNotePolyline)
                                {
                                    // For annotation notes four more points are built from half
                                    // the box height: mTopLeftPoint is the left-edge midpoint,
                                    // mTopRightPoint the box centre above pntOnLine,
                                    // TempBottomRright the top-edge midpoint above that centre,
                                    // and mBottomPoint the right-edge midpoint.
                                    double[] mTopLeftPoint = new double[3];
                                    double[] mTopRightPoint = new double[3];
                                    double[] mBottomPoint = new double[3];
                                    double[] TempBottomRright;
                                    TempBottomRright = new double[3];
                                    double distance2 = MathUtil.Vector.Distance(BottomLeft, TopLeft);
                                    MathUtil.Vector.FindUnitVector(BottomLeft, TopLeft, direction);
                                    MathUtil.Vector.FindEndPoint(BottomLeft, distance2 / 2, direction, mTopLeftPoint);
                                    MathUtil.Vector.FindEndPoint(pntOnLine, distance2 / 2, direction, mTopRightPoint);
                                    MathUtil.Vector.FindEndPoint(mTopRightPoint, distance2 / 2, direction, TempBottomRright);
                                    MathUtil.Vector.FindEndPoint(BottomRight, distance2 / 2, direction, mBottomPoint);
                                    // Line callouts get one extra point along the top edge from
                                    // the leader's last point.
                                    if (callOutPoints.GetCalloutType() == DRARINIX_CALLOUT_TYPE.CalloutLine)
                                    {
                                        double[] LeaderEndPoint = new double[3];
                                        double[] LeaderDirection = new double[3];
                                        double[] LastPoint = (double[])Lines[Lines.Count - 1];
                                        double LeaderLength = 0;
                                        // When the last point is farther from the left-edge
                                        // midpoint than from the right-edge one, the extension
                                        // runs from top-right towards top-left with the distance
                                        // to the right-edge midpoint as length; otherwise it runs
                                        // the other way with the distance to the left-edge
                                        // midpoint.
                                        if (MathUtil.Vector.Distance(LastPoint, mTopLeftPoint) > MathUtil.Vector.Distance(LastPoint, mBottomPoint))
                                        {
                                            LeaderLength = MathUtil.Vector.Distance(LastPoint, mBottomPoint);
                                            MathUtil.Vector.FindUnitVector(TopRight, TopLeft, LeaderDirection);
                                        }
                                        else
                                        {
                                            LeaderLength = MathUtil.Vector.Distance(LastPoint, mTopLeftPoint);
                                            MathUtil.Vector.FindUnitVector(TopLeft, TopRight, LeaderDirection);
                                        }
                                        MathUtil.Vector.FindEndPoint(LastPoint, LeaderLength, LeaderDirection, LeaderEndPoint);
                                        Lines.Add(LeaderEndPoint);
                                        LeaderEndPoint = null;
                                        LeaderDirection = null;
                                    }
                                    else
                                    {
                                        // Box callouts attach to the nearest of nine candidates:
                                        // corners, edge midpoints and centre. The Hashtable is
                                        // keyed by distance, so on equal distances the point added
                                        // first is kept; mTopLeftPoint is added first and wins all
                                        // its ties.
                                        Hashtable ht1 = new Hashtable();
                                        ht1.Add(MathUtil.Vector.Distance(Start, mTopLeftPoint), mTopLeftPoint);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, TopLeft)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, TopLeft), TopLeft);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, BottomLeft)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, BottomLeft), BottomLeft);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, TempBottomRright)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, TempBottomRright), TempBottomRright);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, mTopRightPoint)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, mTopRightPoint), mTopRightPoint);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, pntOnLine)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, pntOnLine), pntOnLine);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, TopRight)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, TopRight), TopRight);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, mBottomPoint)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, mBottomPoint), mBottomPoint);
                                        if (!ht1.ContainsKey(MathUtil.Vector.Distance(Start, BottomRight)))
                                            ht1.Add(MathUtil.Vector.Distance(Start, BottomRight), BottomRight);

                                        // Sorting the distance keys puts the smallest first, and
                                        // its point becomes the leader's last point.
                                        ArrayList Dist = new ArrayList(ht1.Keys);
                                        Dist.Sort();
                                        double sortedDist = (double)Dist[0];

                                        Lines.Add(ht1[sortedDist]);

                                        Dist.Clear();
                                        Dist = null;
                                        ht1.Clear();
                                        ht1 = null;
                                    }
                                }

                                pntOnLine = null;
                                direction = null;
                            }
                            else
                            {
                                // Other positions: the callout point for that position is looked
                                // up and replaced by the intersection reported for the line from
                                // the leader's last point towards it.
                                double[] points = new double[3];
                                points = callOutPoints.GetCallOutPoint(calloutPos[noLeaders]);
                                points = callOutPoints.GetCallOutIntersectingPoint((double[])Lines[Lines.Count - 1], points);
                                Lines.Add(points);
                                points = null;
                            }
                        }
                    }
                    // Segments are drawn between consecutive points; a leader with a single point
                    // draws nothing.
                    for (int temp_i = 0; temp_i < Lines.Count - 1; temp_i++)
                    {
                        double[] start = new double[3];
                        double[] end = new double[3];
                        start = (double[])Lines[temp_i];
                        end = (double[])Lines[temp_i + 1];
                        if (temp_i == 0)
                        {
                            // Only the segment starting at the leader's first point gets the arrow
                            // type.
                            GlUtility.Draw3DLine(start, (int)(LeaderCollection[noLeaders].DRARINIXLeader_ArrowType), end, 0, glTransformation, ColorData);
                        }
                        else
                        {
                            GlUtility.Draw3DLine(start, 0, end, 0, glTransformation, ColorData);
                        }
                        end = null;
                        start = null;
                    }
                    Lines.Clear();
                    Lines = null;
                }
            }
        }
        /// <summary>
        /// Draws a tail as an open polyline of its points mapped into the view plane; each point
        /// widens the node box, and no segment carries an arrowhead.
        /// </summary>
        private unsafe void DrawPolyLineTail(ESCCETail TailCollection, double[] glTransformation, float[] ColorData)
        {
            ArrayList Lines = new ArrayList();
            for (int TailIndex = 0; TailIndex < TailCollection.DRARINIXTail_NoPoints; TailIndex++)
            {
                double[] PointPos = new double[3];
                PointPos[0] = *TailCollection.DRARINIXTail_PointCollection[TailIndex].DRARINIXPointData;
                PointPos[1] = *(TailCollection.DRARINIXTail_PointCollection[TailIndex].DRARINIXPointData + 1);
                PointPos[2] = *(TailCollection.DRARINIXTail_PointCollection[TailIndex].DRARINIXPointData + 2);
                MathUtil.MathUtility.TransformPointToViewPlane(glTransformation, PointPos, ref PointPos);
                UpdatePMIBoundingBox(PointPos[0], PointPos[1], PointPos[2]);
                Lines.Add(PointPos);
                PointPos = null;
            }
            // A tail with fewer than two points draws nothing.
            for (int temp_i=0; temp_i < Lines.Count-1; temp_i++)
            {
                double[] start = new double[3];
                double[] end = new double[3];
                start=(double[])Lines[temp_i];
                end=(double[])Lines[temp_i+1];
                GlUtility.Draw3DLine(start, 0, end, 0, glTransformation, ColorData);
                start=null;
                end=null;
            }
            Lines.Clear();
            Lines = null;
        }

        /// <summary>
        /// Draws an annotation's leaders against one callout, then its tails. TailLine tails become
        /// one segment from the last point of the first leader towards the text; any other tail
        /// type is drawn point by point through DrawPolyLineTail.
        /// </summary>
        private unsafe void DrawPolyLineData(ESCCEGenericPMIAnnotation PMIAnnotation, double[] glTransformation, float[] ColorData, CCEPMICallout callOutPoints,DRARINIX_CALLOUT_POSITION* calloutPos)
        {
            int noLeaders = 0;
            // Leaders are drawn first and independently of the tails.
            DrawPolyLineLeader(PMIAnnotation.CCEPMI_NoLeader, PMIAnnotation.CCEPMI_Leader, glTransformation, ColorData, callOutPoints, calloutPos);
            // Both the count and the pointer must be set for tails to be drawn.
            if (PMIAnnotation.CCEPMI_NoTail > 0 && PMIAnnotation.CCEPMI_Tail != null)
            {
                noLeaders = 0;
                for (; noLeaders < PMIAnnotation.CCEPMI_NoTail; ++noLeaders)
                {
                    // TailLine tails are computed from text measurements instead of stored points.
                    if (PMIAnnotation.CCEPMI_Tail[noLeaders].DRARINIXTail_Type == DRARINIX_TAIL_TYPE.TailLine)
                    {
                        double[] PMI_Data_Location = new double[3];
                        DRARINIX_CALLOUT_POSITION PMIDataTextLocation = DRARINIX_CALLOUT_POSITION.TextAlignUndefined;
                        double LongestString = 0.0;
                        double[] TextDirection = new double[3];
                        // All text entries are scanned: LongestString keeps the longest line
                        // across them, while location and callout position keep the last entry's
                        // values, or the origin and TextAlignUndefined when there are none.
                        if (PMIAnnotation.CCEPMI_NoTextLineCollection != 0 && PMIAnnotation.CCEPMI_TextLineCollection != null && PMIAnnotation.CCEPMI_Leader != null)
                        {
                            for (int TextDisplay = 0; TextDisplay < PMIAnnotation.CCEPMI_NoTextLineCollection; ++TextDisplay)
                            {
                                double strlength = 0;
                                double strHeight = 0; // all are in millimeter
                                double[] Start_Direction = new double[3];
                                // The returned text direction is overwritten for each entry, so
                                // the last entry's direction is the one used below.
                                TextDirection = FindStringDetailsAndDirection(PMIAnnotation.CCEPMI_ViewPlane, PMIAnnotation.CCEPMI_TextLineCollection[TextDisplay], ref strlength, ref strHeight, ref Start_Direction);

                                if (strlength > LongestString)
                                {
                                    LongestString = strlength;
                                }
                                // An entry without a location keeps the previous entry's location.
                                if (PMIAnnotation.CCEPMI_TextLineCollection[TextDisplay].DRARINIX_PMIText_Location != null)
                                {
                                    PMI_Data_Location[0] = *PMIAnnotation.CCEPMI_TextLineCollection[TextDisplay].DRARINIX_PMIText_Location;
                                    PMI_Data_Location[1] = *(PMIAnnotation.CCEPMI_TextLineCollection[TextDisplay].DRARINIX_PMIText_Location + 1);
                                    PMI_Data_Location[2] = *(PMIAnnotation.CCEPMI_TextLineCollection[TextDisplay].DRARINIX_PMIText_Location + 2);
                                }

                                PMIDataTextLocation = PMIAnnotation.CCEPMI_TextLineCollection[TextDisplay].DRARINIX_PMIText_CalloutPosition;
                                Start_Direction = null;
                            }
                        }

                        // Tails of an annotation without leader points are skipped, since the
                        // segment starts at the leader's end.
                        if (PMIAnnotation.CCEPMI_Leader == null || PMIAnnotation.CCEPMI_Leader->DRARINIXLeader_NoPoints <= 0)
                        {
                            continue;
                        }

                        double[] LeaderEndPnt = new double[3];
                        double[] textDirection = new double[3];

                        //Find end point on LeaderCollection
                        LeaderEndPnt[0] = *PMIAnnotation.CCEPMI_Leader->DRARINIXLeader_PointCollection[PMIAnnotation.CCEPMI_Leader->DRARINIXLeader_NoPoints - 1].DRARINIXPointData;
                        LeaderEndPnt[1] = *(PMIAnnotation.CCEPMI_Leader->DRARINIXLeader_PointCollection[PMIAnnotation.CCEPMI_Leader->DRARINIXLeader_NoPoints - 1].DRARINIXPointData + 1);
                        LeaderEndPnt[2] = *(PMIAnnotation.CCEPMI_Leader->DRARINIXLeader_PointCollection[PMIAnnotation.CCEPMI_Leader->DRARINIXLeader_NoPoints - 1].DRARINIXPointData + 2);
                        // Only the first leader's last point is used, for every TailLine tail.
                        MathUtil.MathUtility.TransformPointToViewPlane(glTransformation, LeaderEndPnt, ref LeaderEndPnt);
                        UpdatePMIBoundingBox(LeaderEndPnt[0], LeaderEndPnt[1], LeaderEndPnt[2]);

                        //Transform to View Plane
                        MathUtil.MathUtility.TransformPointToViewPlane(glTransformation, PMI_Data_Location, ref PMI_Data_Location);

                        // A positive-direction tail reverses the text direction, so the segment
                        // runs the other way from the same start.
                        if (PMIAnnotation.CCEPMI_Tail[noLeaders].DRARINIXTail_Direction == DRARINIX_TAIL_DIRECTION.TailPositveDirection)
                        {
                            TextDirection[0] = TextDirection[0] * -1;
                            TextDirection[1] = TextDirection[1] * -1;
                            TextDirection[2] = TextDirection[2] * -1;
                        }

                        double distance = MathUtil.Vector.Distance(LeaderEndPnt, PMI_Data_Location);
                        switch (PMIDataTextLocation)
                        {
                            case DRARINIX_CALLOUT_POSITION.TextAlignLeftCenter://1
                            case DRARINIX_CALLOUT_POSITION.TextAlignLeftTop://3
                            case DRARINIX_CALLOUT_POSITION.TextAlignCenterTop://7							
                                if (LongestString > distance)
                                {
                                    textDirection[0] = PMI_Data_Location[0] + LongestString * TextDirection[0];
                                    textDirection[1] = PMI_Data_Location[1] + LongestString * TextDirection[1];
                                    textDirection[2] = PMI_Data_Location[2] + LongestString * TextDirection[2];
                                }
                                else
                                {
                                    textDirection[0] = PMI_Data_Location[0];
                                    textDirection[1] = PMI_Data_Location[1];
                                    textDirection[2] = PMI_Data_Location[2];
                                }
                                break;

                            case DRARINIX_CALLOUT_POSITION.TextAlignLeftBottom:
                            case DRARINIX_CALLOUT_POSITION.TextAlignRightBottom:
                            case DRARINIX_CALLOUT_POSITION.TextAlignCenterBottom:
                                // Bottom alignments always end half the longest line past the text
                                // location.
                                textDirection[0] = PMI_Data_Location[0] + LongestString / 2 * TextDirection[0];
                                textDirection[1] = PMI_Data_Location[1] + LongestString / 2 * TextDirection[1];
                                textDirection[2] = PMI_Data_Location[2] + LongestString / 2 * TextDirection[2];
                                break;

                            case DRARINIX_CALLOUT_POSITION.TextAlignRightCenter://2
                            case DRARINIX_CALLOUT_POSITION.TextAlignRightTop://4
                            case DRARINIX_CALLOUT_POSITION.TextAlignCenter:
                                if (LongestString > distance)
                                {
                                    textDirection[0] = PMI_Data_Location[0] + LongestString * TextDirection[0];
                                    textDirection[1] = PMI_Data_Location[1] + LongestString * TextDirection[1];
                                    textDirection[2] = PMI_Data_Location[2] + LongestString * TextDirection[2];
                                }
                                else
                                {
                                    textDirection[0] = PMI_Data_Location[0];
                                    textDirection[1] = PMI_Data_Location[1];
                                    textDirection[2] = PMI_Data_Location[2];
                                }
                                break;
                            
                            // An undefined position measures from the leader end instead of the
                            // text location.
                            case DRARINIX_CALLOUT_POSITION.TextAlignUndefined://0
                                textDirection[0] = LeaderEndPnt[0] + LongestString * TextDirection[0];
                                textDirection[1] = LeaderEndPnt[1] + LongestString * TextDirection[1];
                                textDirection[2] = LeaderEndPnt[2] + LongestString * TextDirection[2];
                                break;
                        }

                         PMI_Data_Location = null;
                        // The end point widens the box, and the segment is drawn with DrawLine,
                        // without the view-plane argument Draw3DLine takes.
                        UpdatePMIBoundingBox(textDirection[0], textDirection[1], textDirection[2]);
                        GlUtility.DrawLine(LeaderEndPnt, 0, textDirection, 0, ColorData);
                        TextDirection = null;
                        LeaderEndPnt = null;
                        textDirection = null;
                    }
                    else
                    {
                        // Non-line tails use their stored points.
                        DrawPolyLineTail(PMIAnnotation.CCEPMI_Tail[noLeaders], glTransformation, ColorData);

                    }
                }
            }

        }
        /// <summary>
        /// Allocates an unmanaged array of NoLeaders positions, 4 bytes each, and fills it from the
        /// one leader/tail position. The first leader gets the mapped position and later ones
        /// TextAlignUndefined, except for roughness, where every leader gets it. The caller owns
        /// the memory and frees it with Marshal.FreeHGlobal. Example: 3 leaders at TopLeft give
        /// LeftTop, Undefined, Undefined for an annotation and LeftTop three times for roughness.
        /// </summary>
        private unsafe void GetLeaderTailCalloutPosition(DRARINIX_LEADERTAIL_POSIOTION LeaderTailPosition, int NoLeaders, out DRARINIX_CALLOUT_POSITION* calloutPositionData)
        {
            // Size is 4 bytes per leader, so the position enum is taken to be 4 bytes wide.
            int sizeofCalloutArray = 4 * NoLeaders;
            calloutPositionData = (UnifiedInterop.DRARINIX_CALLOUT_POSITION*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeofCalloutArray);
            int noLeaders;
            for (noLeaders = 0; noLeaders < NoLeaders; ++noLeaders)
            {
                calloutPositionData[noLeaders] =DRARINIX_CALLOUT_POSITION.TextAlignUndefined;
                // Later leaders of non-roughness items stay undefined and so are drawn without
                // attaching to the callout.
                if (noLeaders == 0 || GetEsDataSubType()==ESDATASUBTYPE.Roughness)
                {
                    switch (LeaderTailPosition)
                    {
                        case DRARINIX_LEADERTAIL_POSIOTION.TopLeft:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignLeftTop;//3
                            break;
                        case DRARINIX_LEADERTAIL_POSIOTION.TopRight:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignLeftCenter; //1
                            break;
                        case DRARINIX_LEADERTAIL_POSIOTION.BottomLeft:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignCenterTop;//7
                            break;
                        case DRARINIX_LEADERTAIL_POSIOTION.BottomMiddle:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignLeftBottom;//5
                            break;
                        case DRARINIX_LEADERTAIL_POSIOTION.BottomRight:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignRightBottom;//6
                            break;
                        case DRARINIX_LEADERTAIL_POSIOTION.Middle:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignCenterBottom;//9
                            break;
                        case DRARINIX_LEADERTAIL_POSIOTION.MiddleLeft:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignRightTop;//4
                            break;
                        case DRARINIX_LEADERTAIL_POSIOTION.MiddleRight:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignCenter;//8
                            break;
                        // An undefined leader position maps to CalloutBoxCenter, which makes
                        // DrawPolyLineLeader route to the nearest point on the box.
                        case DRARINIX_LEADERTAIL_POSIOTION.Undefined:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.CalloutBoxCenter;//10
                            break;
                        default:
                            calloutPositionData[noLeaders] = DRARINIX_CALLOUT_POSITION.TextAlignUndefined;//0
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Array overload: positions are allocated for the annotation's leaders, used with callout
        /// 0 and freed.
        /// </summary>
        private unsafe void DrawPolyLineData(ESCCEGenericPMIAnnotation PMIAnnotation, double[] glTransformation, float[] ColorData, CCEPMICallout[] callOutPoints)
       {
           // With no callouts nothing is drawn, not even tails.
           if (callOutPoints == null)
           {
               return;
           }
           DRARINIX_CALLOUT_POSITION* l_pcalloutPosition = null;
           GetLeaderTailCalloutPosition(PMIAnnotation.CCEPMI_LeaderPosition, PMIAnnotation.CCEPMI_NoLeader, out l_pcalloutPosition);
           DrawPolyLineData(PMIAnnotation, glTransformation, ColorData, callOutPoints[0], l_pcalloutPosition);
           // Freed right after drawing; the pointer must not be kept past this call.
           System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)l_pcalloutPosition);

       }
        /// <summary>
        /// Draws a raw polyline block. PolyTypes is read in pairs, a count at each even index
        /// followed by a type at the next odd index. Line, polyline and polygon groups draw count/2
        /// segments of six consecutive values each. Arrow groups draw (count - previous count)/3
        /// arrowheads of nine values each (end point, start point, direction) starting at value
        /// previous count × 3. Other types are skipped.
        /// </summary>
        private unsafe void DrawPolyLineData(UnifiedInterop.DRARINIXPolylineData drariNixPolylineData, float[] ColorData)
        {
            // Nothing is drawn when the block has no dimension or no prime indices.
            if (drariNixPolylineData.PolyDimension != 0 && drariNixPolylineData.PrimeIndices != null)
            {
                int p0Index = drariNixPolylineData.PrimeIndices[drariNixPolylineData.PrimIndexLength - 1];
                // The loop visits only odd indexes, where the types sit.
                for (int polyTypeVal = 1; polyTypeVal < drariNixPolylineData.PolyTypesLength; polyTypeVal = polyTypeVal + 2)
                {
                    UnifiedInterop.CCEPOLYLINETYPES polyTypes = (UnifiedInterop.CCEPOLYLINETYPES)drariNixPolylineData.PolyTypes[polyTypeVal];
                    switch (polyTypes)
                    {
                        case UnifiedInterop.CCEPOLYLINETYPES.LINE:
                        case UnifiedInterop.CCEPOLYLINETYPES.POLYLINE:
                        case UnifiedInterop.CCEPOLYLINETYPES.POLYGON:
                            {
                                // Example: a count of 4 draws 2 segments, reading 12 values.
                                int l_LineCount = drariNixPolylineData.PolyTypes[polyTypeVal - 1] / 2;
                                int polyIndexCounter = 0;
                                for (int linecountloop = 0; linecountloop < l_LineCount; linecountloop++)
                                {
                                    double[] startPoint = new double[3];
                                    double[] endPoint = new double[3];
                                    startPoint[0] = drariNixPolylineData.PolyLines[polyIndexCounter];
                                    startPoint[1] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                    startPoint[2] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                    endPoint[0] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                    endPoint[1] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                    endPoint[2] = drariNixPolylineData.PolyLines[++polyIndexCounter];

                                    GlUtility.DrawLine(startPoint, endPoint, ColorData);
                                    startPoint = null;
                                    endPoint = null;
                                    polyIndexCounter++;
                                }
                            } 
                            break;
                        case UnifiedInterop.CCEPOLYLINETYPES.ARROWFULL:
                            {
                                // Arrow groups rely on the count two places earlier; a previous
                                // count of 0 draws no arrows.
                                if (drariNixPolylineData.PolyTypes[polyTypeVal - 3] > 0)
                                {
                                    // Example: previous count 4 and count 10 give 2 arrowheads
                                    // read from values 12 to 29.
                                    int l_ArrowCount = drariNixPolylineData.PolyTypes[polyTypeVal - 1] - drariNixPolylineData.PolyTypes[polyTypeVal - 3];
                                    l_ArrowCount = l_ArrowCount / 3;
                                    int polyIndexCounter = drariNixPolylineData.PolyTypes[polyTypeVal - 3] * 3;
                                    for (int ArrowCountLoop = 0; ArrowCountLoop < l_ArrowCount; ArrowCountLoop++)
                                    {
                                        double[] startPoint = new double[3];
                                        double[] TempDirection = new double[3];
                                        double[] endPoint = new double[3];
                                        endPoint[0] = drariNixPolylineData.PolyLines[polyIndexCounter];
                                        endPoint[1] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        endPoint[2] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        startPoint[0] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        startPoint[1] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        startPoint[2] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        TempDirection[0] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        TempDirection[1] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        TempDirection[2] = drariNixPolylineData.PolyLines[++polyIndexCounter];
                                        GlUtility.DrawArrowHead(startPoint, TempDirection, endPoint);
                                        startPoint = null;
                                        TempDirection = null;
                                        endPoint = null;
                                        polyIndexCounter++;
                                    }
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

        }
        #region "PMI ITFC"

        /// <summary>
        /// Get the PMI Roughness Annotation Data.
        /// </summary>
        /// <returns>PMI Roughness Annotation Data.</returns>
        public UnifiedInterop.DRARINIXGenericPMIRoughness GetPMIRoughnessData()
        {
            // Returns what the shared object holds, not the copy cached in this node by
            // UpdateBBox.
            return m_OriginalPMIItemObj.GetPMIRoughnessData();
        }

        /// <summary>
        /// Same as the other getters: reads the shared object, not this node's cache.
        /// </summary>
        public UnifiedInterop.DRARINIXGenericPMIDatum GetPMIDatumData()
        {
            return m_OriginalPMIItemObj.GetPMIDatumData();
        }

        /// <summary>
        /// Get the PMI Dimension Data.
        /// </summary>
        /// <returns>PMI Dimension Data</returns>
        public UnifiedInterop.DRARINIXGenericPMIDimension GetPMIDimensionData()
        {
            return m_OriginalPMIItemObj.GetPMIDimensionData();
        }

        /// <summary>
        /// Get the PMI Annotation Data.
        /// </summary>
        /// <returns>PMI Annotation Data.</returns>
        public UnifiedInterop.DRARINIXGenericPMIAnnotation GetPMIAnnotationData()
        {
            return m_OriginalPMIItemObj.GetPMIAnnotationData();
        }

        /// <summary>
        /// Get the PMI CoordSys Data.
        /// </summary>
        /// <returns>PMI CoordSys Data.</returns>
        public UnifiedInterop.DRARINIXCoOrdinateSystem GetPMICoordinateSystemData()
        {
            return m_OriginalPMIItemObj.GetPMICoordinateSystemData();
        }

        /// <summary>
        /// Get the PMI Attribute Reference Data.
        /// </summary>
        /// <returns>PMI Attribute Reference Data</returns>
        public UnifiedInterop.DRARINIXAttribReference GetPMIAttribReferenceData()
        {
            return m_OriginalPMIItemObj.GetPMIAttribReferenceData();
        }
        public UnifiedInterop.CCEPMIPolylineData GetPMIPolyLineData()
        {
            return m_OriginalPMIItemObj.GetPMIPolyLineData();
        }
        /// <summary>
        /// Get the SDAI Node Type based on Esprit Data Type.
        /// </summary>
        /// <returns>Node Type</returns>
        public NODETYPE GetNodeType()
        {
            return m_OriginalPMIItemObj.GetNodeType();
        }

        /// <summary>
        /// Ger ES Data Type based on PMI.
        /// </summary>
        /// <returns>Esprit PMI Type</returns>
        public UnifiedInterop.ESDATATYPE GetEsDataType()
        {
            return m_OriginalPMIItemObj.GetEsDataType();
        }

        /// <summary>
        /// Gets ES Data SubType
        /// </summary>
        /// <returns>Esprit Data SubType</returns>
        public UnifiedInterop.ESDATASUBTYPE GetEsDataSubType()
        {
            // Every subtype switch in this class goes through here, so the shared object's subtype
            // decides which cached field is meaningful.
            return m_OriginalPMIItemObj.GetEsDataSubtype();
        }

        /// <summary>
        /// Get the location of the node.
        /// </summary>
        /// <returns>location of the node</returns>
        public unsafe double[] GetLocation()
        {
            // Returns the item's anchor from the cached field for its subtype; subtypes with no
            // anchor get the origin, and a plane without polyline data gets null. Because it reads
            // the cache, UpdateBBox must have run for the current subtype.
            double[] pLocation = new double[3];
            switch (GetEsDataSubType())
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote:
                    pLocation[0] = 0;
                    pLocation[1] = 0;
                    pLocation[2] = 0;
                    unsafe
                    {
                        if (m_drarinixGenericPMIAnnoNode.CCEPMI_NoTextLineCollection != 0 && (m_drarinixGenericPMIAnnoNode.CCEPMI_TextLineCollection != null))
                        {
                            // Of the text entries that have a location, the last one wins.
                            for (int LeaderTableIndex = 0; LeaderTableIndex < m_drarinixGenericPMIAnnoNode.CCEPMI_NoTextLineCollection; LeaderTableIndex++)
                            {
                                if (m_drarinixGenericPMIAnnoNode.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location != null)
                                {
                                    pLocation[0] = *m_drarinixGenericPMIAnnoNode.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location;
                                    pLocation[1] = *(m_drarinixGenericPMIAnnoNode.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location + 1);
                                    pLocation[2] = *(m_drarinixGenericPMIAnnoNode.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location + 2);
                                }
                            }
                        }
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Roughness:
                    pLocation[0] = 0;
                    pLocation[1] = 0;
                    pLocation[2] = 0;
                    unsafe
                    {
                        // A null anchor pointer leaves the origin.
                        if (m_drarinixGenericPMIRoughness.CCEPMI_Roughness_AnchorPoint != null)
                        {
                            double* AnchorPoint = m_drarinixGenericPMIRoughness.CCEPMI_Roughness_AnchorPoint;
                            pLocation[0] = *AnchorPoint;
                            pLocation[1] = *( AnchorPoint + 1);
                            pLocation[2] = *( AnchorPoint + 2);
                        }
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Datum:
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    pLocation[0] = 0;
                    pLocation[1] = 0;
                    pLocation[2] = 0;
                    unsafe
                    {
                        // Same rule as annotations: the last text entry with a location wins.
                        if (m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_NoTextLineCollection != 0 && (m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_TextLineCollection != null))
                        {
                            for (int LeaderTableIndex = 0; LeaderTableIndex < m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_NoTextLineCollection; LeaderTableIndex++)
                            {
                                if (m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location != null)
                                {
                                    pLocation[0] = *m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location;
                                    pLocation[1] = *(m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location + 1);
                                    pLocation[2] = *(m_drarinixGenericPMIDatum.DatumGeneric.CCEPMI_TextLineCollection[LeaderTableIndex].DRARINIX_PMIText_Location + 2);
                                }
                            }
                        }
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Dimension:	//18
                    // Falls back in order: main text location, first dimension-line end point,
                    // first point of the first extension line; with none of them the origin.
                    if (m_drarinixPMIDimension.DimensionInfo.drarinixDimMainText.NoText > 0)
                    {
                        unsafe
                        {
                            pLocation[0] = *m_drarinixPMIDimension.DimensionInfo.drarinixDimMainText.DimTextCollection->DRARINIX_PMIText_Location;
                            pLocation[1] = *(m_drarinixPMIDimension.DimensionInfo.drarinixDimMainText.DimTextCollection->DRARINIX_PMIText_Location + 1);
                            pLocation[2] = *(m_drarinixPMIDimension.DimensionInfo.drarinixDimMainText.DimTextCollection->DRARINIX_PMIText_Location + 2);
                        }
                    }
                    else if(m_drarinixPMIDimension.DimensionInfo.drarinixDimLineDetail.DimEndPoints != null)
                    {
                        unsafe
                        {
                            pLocation[0] = *m_drarinixPMIDimension.DimensionInfo.drarinixDimLineDetail.DimEndPoints->DRARINIXPointData;
                            pLocation[1] = *(m_drarinixPMIDimension.DimensionInfo.drarinixDimLineDetail.DimEndPoints->DRARINIXPointData + 1);
                            pLocation[2] = *(m_drarinixPMIDimension.DimensionInfo.drarinixDimLineDetail.DimEndPoints->DRARINIXPointData + 2);

                        }
                    }
                    else if (m_drarinixPMIDimension.DimensionInfo.drarinixDimExtensionLineDetail.drarinixDimFirstExtLine.NoExtLinePoint > 0)
                    {
                        unsafe
                        {
                            pLocation[0] = *m_drarinixPMIDimension.DimensionInfo.drarinixDimExtensionLineDetail.drarinixDimFirstExtLine.ExtLinePoints->DRARINIXPointData;
                            pLocation[1] = *(m_drarinixPMIDimension.DimensionInfo.drarinixDimExtensionLineDetail.drarinixDimFirstExtLine.ExtLinePoints->DRARINIXPointData + 1);
                            pLocation[2] = *(m_drarinixPMIDimension.DimensionInfo.drarinixDimExtensionLineDetail.drarinixDimFirstExtLine.ExtLinePoints->DRARINIXPointData + 2);
                        }

                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CoordSys:
                    // The first three CoordSys values.
                    pLocation[0] = m_drarinixCoordinateSystemPMINode.CoordSys[0];
                    pLocation[1] = m_drarinixCoordinateSystemPMINode.CoordSys[1];
                    pLocation[2] = m_drarinixCoordinateSystemPMINode.CoordSys[2];
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_POINT:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_AXIS:
                    unsafe
                    {
                        // First point of the reference polyline; the pointer must not be null.
                        pLocation[0] = *m_drarinixAttribReferencePMINode.PolyData.PolyLines;
                        pLocation[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 1);
                        pLocation[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 2);
                    }
                    break;

                // Centroid of the plane's points, or null when the polyline has no dimension.
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_PLANE:
                    pLocation = ComputePlaneLocation();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                    {

                        // The last three values before iPolyCount × PolyDimension are read, which
                        // is the last point when PolyDimension is 3. Example: 5 points give values
                        // 12, 13 and 14.
                        int iPolyCount = m_drarinixPMIPolyLineData.NoOfPolyLinePoints;
                        if (m_drarinixPMIPolyLineData.PolyLinePoints != null && iPolyCount > 0)
                        {
                            pLocation[0] = m_drarinixPMIPolyLineData.PolyLinePoints[iPolyCount * m_drarinixPMIPolyLineData.PolyDimension - 3];
                            pLocation[1] = m_drarinixPMIPolyLineData.PolyLinePoints[iPolyCount * m_drarinixPMIPolyLineData.PolyDimension - 2];
                            pLocation[2] = m_drarinixPMIPolyLineData.PolyLinePoints[iPolyCount * m_drarinixPMIPolyLineData.PolyDimension - 1];
                        }

                    }
                    
                    break;
                // Same matrix elements that DrawPMI uses as the arrow's location; the origin when
                // no matrix is set.
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_SEC_ARROW:
                    if (null != m_dSecArrowTransMatrix)
                    {
                        pLocation[0] = m_dSecArrowTransMatrix[3];
                        pLocation[1] = m_dSecArrowTransMatrix[7];
                        pLocation[2] = m_dSecArrowTransMatrix[11];
                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_GDT://8
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_SurfTexture://9
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_WELD://10
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Flag://11
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Connector://12
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_WIRE://13
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CONTROLLPOINT_AND_CONTROLPOLYGON://14
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CROSS_SECTION_CURVE://15
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_Layout://16
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_EMPTY:
                case UnifiedInterop.ESDATASUBTYPE.GdtPmi:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_VC_LINEAR:
                    break;
            }
            return pLocation;
        }

        /// <summary>
        /// Centroid of the plane's reference points. The point count is the last entry of
        /// PrimeIndices, and points are read as consecutive triples from PolyLines. Example: a last
        /// prime index of 4 averages the first 12 values as four points. Returns null when
        /// PolyDimension is 0.
        /// </summary>
        private unsafe double[] ComputePlaneLocation()
        {
            double[] pLocation = null;
            if (m_drarinixAttribReferencePMINode.PolyData.PolyDimension != 0)
            {
                pLocation = new double[3];
                double[] mean = new double[3];

                // The count is taken from the last prime index, not from the length of PolyLines.
                int totPolyLines = m_drarinixAttribReferencePMINode.PolyData.PrimeIndices[m_drarinixAttribReferencePMINode.PolyData.PrimIndexLength  - 1];

                int meanIndex = 0;
                for (int Pnts = 0; Pnts < totPolyLines; Pnts++)
                {
                    mean[0] = mean[0] + m_drarinixAttribReferencePMINode.PolyData.PolyLines[meanIndex]; meanIndex = meanIndex + 1;
                    mean[1] = mean[1] + m_drarinixAttribReferencePMINode.PolyData.PolyLines[meanIndex]; meanIndex = meanIndex + 1;
                    mean[2] = mean[2] + m_drarinixAttribReferencePMINode.PolyData.PolyLines[meanIndex]; meanIndex = meanIndex + 1;
                }

                // A count of 0 makes every coordinate 0/0, which is NaN.
                pLocation[0] = mean[0] / totPolyLines;
                pLocation[1] = mean[1] / totPolyLines;
                pLocation[2] = mean[2] / totPolyLines;

            }
            return pLocation;
        }

        /// <summary>
        /// Normal from two in-plane unit vectors, centroid to first point and first point to second
        /// point, whose cross product is normalized. Example: for the square (0,0,0), (2,0,0),
        /// (2,2,0), (0,2,0) the centroid is (1,1,0) and the result lies along the z axis. Null when
        /// there is no polyline data; at least two points must exist.
        /// </summary>
        private unsafe double[]  ComputePlaneNormal()
        {
            double[] pNormal=null;
            if (m_drarinixAttribReferencePMINode.PolyData.PolyDimension != 0)
            {
                double[] PointOne = new double[3];
                double[] Location = new double[3];
                PointOne[0] = *m_drarinixAttribReferencePMINode.PolyData.PolyLines;
                PointOne[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 1);
                PointOne[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 2);
                Location = this.ComputePlaneLocation();

                double[] l_vec1 = new double[3];
                // The first vector uses the centroid, so it differs from the second as long as the
                // first point is not on the line from the centroid through the second point.
                MathUtil.Vector.FindUnitVector(Location, PointOne, l_vec1);

                double[] l_vec2 = new double[3];
                PointOne[0] = *m_drarinixAttribReferencePMINode.PolyData.PolyLines;
                PointOne[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 1);
                PointOne[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 2);
                Location[0] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 3);
                Location[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 4);
                Location[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 5);
                
                // The second vector runs along the polygon's first edge.
                MathUtil.Vector.FindUnitVector(PointOne, Location, l_vec2);
                
                // Parallel vectors give a zero cross product, which Normalize then receives.
                pNormal = MathUtil.Vector.Cross(l_vec1, l_vec2);
                PointOne = null;
                Location = null;
                l_vec1 = null;
            }
            if (pNormal != null)
             MathUtil.Vector.Normalize(ref pNormal);
            return pNormal;

        }

        /// <summary>
        /// Unit vector from the first reference point towards the second; null without polyline
        /// data.
        /// </summary>
        private unsafe double[] ComputePlaneRefDirection()
        {
            double[] pVector =null;
            if (m_drarinixAttribReferencePMINode.PolyData.PolyDimension != 0)
            {
                pVector = new double[3];
                double[] PointOne = new double[3];
                double[] Location = new double[3];
                PointOne[0] = *m_drarinixAttribReferencePMINode.PolyData.PolyLines;
                PointOne[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 1);
                PointOne[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 2);
                Location[0] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 3);
                Location[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 4);
                Location[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 5);

                MathUtil.Vector.FindUnitVector(PointOne, Location, pVector);
                PointOne = null;
                Location = null;
            }
            if (pVector != null)
                MathUtil.Vector.Normalize(ref pVector);
            return pVector;
        }

        /// <summary>
        /// Get the normal of the plane.
        /// </summary>
        /// <returns>normal of the plane.</returns>
        public unsafe double[] GetNormal()
        {
            // Subtype-dependent: CoordSys values 3 to 5, an axis's direction between its first two
            // points, or the computed plane normal. Other subtypes get the zero vector, and a
            // plane without data gets null.
            double[] normal = new double[3];
            switch (GetEsDataSubType())
            {
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CoordSys:
                    normal[0] = m_drarinixCoordinateSystemPMINode.CoordSys[3];
                    normal[1] = m_drarinixCoordinateSystemPMINode.CoordSys[4];
                    normal[2] = m_drarinixCoordinateSystemPMINode.CoordSys[5];
                    break;

                // The axis direction runs from the first polyline point towards the second, the
                // same way DrawPMI draws it.
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_AXIS:
                    {
                        double[] PointOne = new double[3];
                        double[] Location = new double[3];
                        unsafe
                        {
                            PointOne[0] = *m_drarinixAttribReferencePMINode.PolyData.PolyLines;
                            PointOne[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 1);
                            PointOne[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 2);
                            Location[0] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 3);
                            Location[1] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 4);
                            Location[2] = *(m_drarinixAttribReferencePMINode.PolyData.PolyLines + 5);
                        }
                        MathUtil.Vector.FindUnitVector(PointOne, Location, normal);
                        PointOne = null;
                        Location = null;
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_PLANE:
                    // Replaces the zero array with the computed normal, which may be null.
                    normal = ComputePlaneNormal();
                    break;
            }

            return normal;
        }

        /// <summary>
        /// Get the reference direction of the plane.
        /// </summary>
        /// <returns>reference direction of the plane.</returns>
        public double[] GetRefDirection()
        {
            // CoordSys values 6 to 8 or the plane's reference direction; other subtypes get the
            // zero vector, and a plane without data gets null.
            double[] vector = new double[3];
            switch (GetEsDataSubType())
            {
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CoordSys:
                    vector[0] = m_drarinixCoordinateSystemPMINode.CoordSys[6];
                    vector[1] = m_drarinixCoordinateSystemPMINode.CoordSys[7];
                    vector[2] = m_drarinixCoordinateSystemPMINode.CoordSys[8];
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_PLANE:
                    vector = ComputePlaneRefDirection();
                    break;
            }
            return vector;
        }

        /// <summary>
        /// Delete Node
        /// </summary>
        public void DeleteNodeData()
        {
            // Releases the per-subtype data this node cached, then detaches from the shared data
            // object; the shared data is deleted only when no other node remains in its TreeNodes
            // list. The node cannot be used afterward, since m_OriginalPMIItemObj becomes null.
            switch (m_OriginalPMIItemObj.GetEsDataSubtype())
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote://17
                    int l_Version = Convert.ToInt32(m_OriginalPMIItemObj.GetES3DMajorFormatVersion());

                    // Same version test as UpdateBBox chooses which cached note structure to
                    // release.
                    if (GeneralUtility.m_MajorFormatVersion > l_Version)//Good
                    {
                        m_drarinixAttribNotePMINode.Release();
                    }
                    else
                    {
                        m_drarinixGenericPMIAnnoNode.Release();
                    }
                    break;

                 case UnifiedInterop.ESDATASUBTYPE.Datum:
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    m_drarinixGenericPMIDatum.Release();
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Roughness:
                    m_drarinixGenericPMIRoughness.Release();
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                    m_drarinixPMIDimension.Release();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_CoordSys:
                    m_drarinixCoordinateSystemPMINode.Release();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_POINT:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_AXIS:
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_PLANE:
                    m_drarinixAttribReferencePMINode.Release();
                    break;
                // Section arrows hold only the matrix reference, which is dropped.
                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_SEC_ARROW:
                    m_dSecArrowTransMatrix = null;
                    break;

                // Polyline, GdtPmi and empty subtypes release nothing here.
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline://19
                    break;

                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline://20
                    break;

                case UnifiedInterop.ESDATASUBTYPE.GdtPmi://24
                    break;

                case UnifiedInterop.ESDATASUBTYPE.ES_PMI_EMPTY://26
                    break;
                default:
                    break;
            }
            // Example: with two entries in TreeNodes, the first delete leaves one and keeps the
            // data; the second empties the list and deletes it.
            m_OriginalPMIItemObj.TreeNodes.Remove(this);
            if (m_OriginalPMIItemObj.TreeNodes.Count == 0)
            {
                m_OriginalPMIItemObj.DeleteNodeObjectData();
            }
            // Cleared last, after the shared object has been used for removal and deletion.
            m_OriginalPMIItemObj = null;
        }

        /// <summary>
        /// Get the Display Node Type.
        /// </summary>
        /// <returns>Node Type</returns>
        public UnifiedInterop.NODETYPE GetDisplayNodeType()
        {
            return UnifiedInterop.NODETYPE.NODEPMI;
        }

        /// <summary>
        /// Redraws of the PMI.
        /// </summary>
        public void ReDraw()
        {
            // Invisible items are skipped entirely, including any pending rebuild.
            if (ISVISIBILE == 0)
            {
                return;
            }
            bool isScreenAlligned = false;
            // The subtype is read from the shared object, not the cache.
            UnifiedInterop.ESDATASUBTYPE Maintype = m_OriginalPMIItemObj.GetEsDataSubtype();
            if (Maintype == UnifiedInterop.ESDATASUBTYPE.AnnotationNote)
            {
                // Screen-aligned notes are recompiled on every redraw; the flag comes from the
                // shared object's annotation data, not the cached copy.
                isScreenAlligned = (m_OriginalPMIItemObj.GetPMIAnnotationData().CCEPMI_IsViewNormal == 1) ? true : false;
            }
            // Otherwise the list is compiled only when it does not exist, that is on first draw or
            // after ClearGlList.
            if ((!GlUtility.IsGLList(m_RedrawGLId))||isScreenAlligned)
            {
                this.DrawPMI();
            }
            
            // These calls match the ones DrawPMI makes before creating the list, including the
            // point settings for point items.
            GlUtility.GlSettingsON();
             
            if (Maintype == UnifiedInterop.ESDATASUBTYPE.ES_PMI_POINT)
            {
                GlUtility.BlendON(gl.GL_LESS);
                gl.PointSize(3.0f);
            }
           
            // Replays the compiled list with the state set above.
            GlUtility.CallList(m_RedrawGLId);
            GlUtility.GLSettingsOFF();
        }
        public bool IsPickable()
        {
            // Annotation notes, dimensions, datums and datum targets are never pickable, nor is
            // any invisible item; every other subtype is, empty ones included.
            if (GetEsDataSubType() == ESDATASUBTYPE.AnnotationNote || ISVISIBILE == 0 ||
                GetEsDataSubType() == ESDATASUBTYPE.Dimension ||
                GetEsDataSubType() == ESDATASUBTYPE.Datum || GetEsDataSubType() == ESDATASUBTYPE.DatumTarget)
            {
                return false;
            }
            return true;
        }

        public void Draw()
        {
            // Text-bearing and polyline subtypes, GdtPmi and section arrows are not compiled here;
            // ReDraw compiles them when no list exists. All other subtypes, such as points, axes,
            // planes and coordinate systems, compile at once.
            switch (m_OriginalPMIItemObj.GetEsDataSubtype())
            {
                case ESDATASUBTYPE.AnnotationNote:
                case ESDATASUBTYPE.Datum:
                case ESDATASUBTYPE.DatumTarget:
                case ESDATASUBTYPE.Dimension:
                case ESDATASUBTYPE.DimensionPolyline:
                case ESDATASUBTYPE.Roughness:
                case ESDATASUBTYPE.AnnotationNotePolyline:
                case ESDATASUBTYPE.GdtPmi:
                case ESDATASUBTYPE.ES_PMI_SEC_ARROW:
                    break;
                // Compiling here replaces any existing list for this node.
                default:
                    DrawPMI();
                    break;
            }
        }
        /// <summary>
        /// Gets the GL List ID
        /// </summary>
        public uint NODE_DRAW_GLLIST
        {
            // The id stays the same for the node's life, even across rebuilds.
            get
            {
                return m_RedrawGLId;
            }
        }

        /// <summary>
        /// Gets or Sets OriginalDataObject i.e PMIItemObject
        /// </summary>
        public DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                return m_OriginalPMIItemObj;
            }
            set
            {
                // The setter casts; an object that is not a PMIItemObject leaves the field null,
                // and the node is not added to the object's TreeNodes.
                m_OriginalPMIItemObj = value as PMIItemObject;
            }
        }

        /// <summary>
        /// Does nothing; the box is computed in UpdateBBox and grown while drawing.
        /// </summary>
        public void DisplayBBoxComputationAlone()
        { 
        }

        /// <summary>
        /// Add one entity to the dictionary when picked
        /// </summary>
        /// <param name="First"> The first item of the pair</param>
        /// <param name="pickFilter"> The filter used for picking</param>
        /// <param name="Entiy_PointTable">The dictionary to which the entity is added</param>
        /// <param name="EntityInterSecPoint">The point used in the comparison</param>
        /// <param name="IsSelectOther">.</param>
        public void AddPickedDataToList(int First, int pickFilter, ref System.Collections.Specialized.HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            // Adds this node, keyed by a Pair of First and this node, with its anchor point, when
            // its subtype passes the pick filter. Section arrows are always added; points,
            // coordinate systems, planes and axes each need their own filter bit (0x1, 0x20, 0x40
            // and 0x80). Other subtypes are never added. Example: filter 0x41 accepts points and
            // planes.
            ESDATASUBTYPE PmiTypeId = ESDATASUBTYPE.ES_PMI_CROSS_SECTION_CURVE;
            double[] location = new double[3];
            // GetLocation reads the cache, so UpdateBBox must have run; for a plane without data
            // it returns null.
            location = this.GetLocation();
            PmiTypeId = this.GetEsDataSubType();
            EsPoint NodePoint = new EsPoint(location);
            bool isAdded = false;


            // Section arrows bypass the filter.
            if (PmiTypeId == ESDATASUBTYPE.ES_PMI_SEC_ARROW)
            {
                isAdded = true;
            }

            // Each bit test compares the masked filter with the bit itself, so other bits in the
            // filter do not matter.
            if ((pickFilter & 0x1) == (0x1) && PmiTypeId == ESDATASUBTYPE.ES_PMI_POINT)
            {
                isAdded = true;
            }
            if ((pickFilter & 0x20) == (0x20) && PmiTypeId == ESDATASUBTYPE.ES_PMI_CoordSys)
            {
                isAdded = true;
            }
            if ((pickFilter & 0x40) == (0x40) && PmiTypeId == ESDATASUBTYPE.ES_PMI_PLANE)
            {
                isAdded = true;
            }
            if ((pickFilter & 0x80) == (0x80) && PmiTypeId == ESDATASUBTYPE.ES_PMI_AXIS)
            {
                isAdded = true;
            }

            if (isAdded)
            {
                // HybridDictionary.Add throws on a key already present.
                Entiy_PointTable.Add(new System.Web.UI.Pair(First, this), NodePoint);
            }
            location = null;
        }

#endregion

        #region New ITFCs called for unity

        /// <summary>
        /// Gets the current Callout Standard
        /// </summary>
        /// <returns>Current Standard Type</returns>
        public UnifiedInterop.DRARINIX_PMI_STANDARD GetEsStandardtype()
        {
            // Standard, font handle and color all live on the shared object, so every node over it
            // draws alike; the Draw helpers read them at compile time.
            return m_OriginalPMIItemObj.GetEsStandardtype();
        }
        
        /// <summary>
        /// Sets the current Active Display Standart
        /// </summary>
        /// <param name="EsStandardType_in">Input Standard Type</param>
        public void SetEsStandardtype(UnifiedInterop.DRARINIX_PMI_STANDARD EsStandardType_in)
        {
            // A new standard affects callouts only after the list is rebuilt.
            m_OriginalPMIItemObj.SetEsStandardtype(EsStandardType_in);
        }

        /// <summary>
        /// Gets the current Callout Text Font handle
        /// </summary>
        /// <returns>Current Font handle</returns>
        public IEsFont GetDisplayFontHandle()
        {
            // Read by Draw_CCEPMITextData for each annotation callout.
            return m_OriginalPMIItemObj.GetDisplayFontHandle();
        }

        /// <summary>
        /// Set the callouts font pointer
        /// </summary>
        /// <param name="iesFont">input Esfont</param>
        public void SetEsFontHandle(IEsFont iesFont)
        {
            // The font change reaches callouts on the next compile.
            m_OriginalPMIItemObj.SetEsFontHandle(iesFont);
        }

        #endregion

        #region Public API Methods

        /// <summary>
        /// Stores the array reference, not a copy, so later changes by the caller appear on the
        /// next compile.
        /// </summary>
        public void SetArrowTransFormation(double[] transMatirx)
        {
            // The list is cleared first, so ReDraw rebuilds it with the new matrix.
            ClearGlList();
            m_dSecArrowTransMatrix = transMatirx;
        }

        #endregion

        #region Help methods
        private void ClearGlList()
        {

            // Only an existing list is deleted, so repeated calls do nothing further; ReDraw
            // recompiles when IsGLList reports none.
            if (GlUtility.IsGLList(m_RedrawGLId))
            {
                GlUtility.DeleteGLList(m_RedrawGLId);
            }
        }

        #endregion

       #region New Methods from IDisplayTreeNode

        /// <summary>
        /// Returns true without drawing; PMI rendering goes through Draw and ReDraw.
        /// </summary>
        public bool RenderNode(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt) 
        {
            return true;
        }

        /// <summary>
        /// Every entity id maps to ENTITY_PMI.
        /// </summary>
        public ENTITYTYPE GetEntityType(int nEntityID) 
        {
            return ENTITYTYPE.ENTITY_PMI;
        }

        /// <summary>
        /// Leaves the given box unchanged.
        /// </summary>
        public void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire) 
        {
        }

        /// <summary>
        /// Hides the node and resets its box to a default Box3D, so the node no longer adds to the
        /// bounds.
        /// </summary>
        public void ProcessExclude() 
        {
            this.Visible = false;
            SetNodeBoundingBox(new Box3D());
        }

        /// <summary>
        /// Shows the node again and rebuilds its cached data and single-point box.
        /// </summary>
        public void ProcessInclude() 
        {
            this.Visible = true;
            // The display list is not cleared here, so an existing list is reused by ReDraw.
            UpdateBBox();
        }

       #endregion
    }
}
