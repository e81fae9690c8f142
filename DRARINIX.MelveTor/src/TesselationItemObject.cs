/*
 * Holds the tessellated geometry of one node: flat vertex and normal lists with three floats per
 * point, the strip shapes built over them, faces that group runs of consecutive strips, line
 * strips keyed by GL id for edge lookup, and a bounding box. Vertex data comes in through
 * SetStripData. The pointer overload divides each coordinate by the unit factor of the root file,
 * which GetSourceFileUnit finds by walking up from the first tree node and then caches.
 * CreateNewShapeNode appends strips and SetFaceCumulativeStripCount groups them into faces, so
 * faces depend on strip order. Transformation, cloning, detail XML, JT export and teardown all
 * work on this shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnifiedInterop;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;


namespace DRARINIX.MelveTor
{
    public class TesselationItemObject : DRARINIXDataObjects,INodeDataObject, IDataObject
    {
        #region DLL Import

        public const string UIPManagerDLLName = "UIPManager.dll";

        /// <summary>
        /// Native export entry point; the node, the file unit name and the output path are passed
        /// across. The native UIPManager.dll can't be had: its stand-in in stubs/Translator does it.
        /// </summary>
        public static Int32 SaveTesselationNodeAsJTFile(ITesselationItemNode tessNode,
            String fileUnits,
            String OutputFilePath)
        {
            // Returns the exporter's status code; Save treats 0 as success.
            return Translator.EsTranslator.SaveTesselationNodeAsJTFile(tessNode, fileUnits, OutputFilePath);
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Flat x, y, z coordinates, so point n sits at indices 3n to 3n+2; null until SetStripData
        /// or cloning fills it.
        /// </summary>
        private List<float> m_TessItemvertices;
        /// <summary>
        /// Same three-floats-per-point layout as the vertices; may stay null when no normals were
        /// supplied.
        /// </summary>
        private List<float> m_TessItemnormals;
        /// <summary>
        /// Becomes true once a line strip is created, and is copied to clones.
        /// </summary>
        internal Boolean IsEdgeDataAvailable;
        private UnifiedInterop.ESDATASUBTYPE m_ESDataSubType;
        /// <summary>
        /// Line strips keyed by their GL id, used for edge lookup and for deleting their GL lists;
        /// DeleteNodeObjectData sets it to null, after which the edge accessors return null.
        /// </summary>
        private Dictionary<uint, ITesselationShape> m_EdgeIds;
        /// <summary>
        /// Every strip in creation order; faces refer to index ranges of this list.
        /// </summary>
        private List<ITesselationShape> m_ShapeArray;
        /// <summary>
        /// Each face covers strips from the previous face's end index up to its own StripEndIndex.
        /// </summary>
        private List<ESTesselationFace> m_FaceArray;

        /// <summary>
        /// Set by SetBoundingBox in unit-divided coordinates, or rebuilt by TransformData.
        /// </summary>
        private Box3D m_BoundingBox;

        private DRARINIX.EnSuiteUIUtility.CCEUNITS m_Units;
        /// <summary>
        /// Once true, GetSourceFileUnit returns m_Units without walking the tree again.
        /// </summary>
        private bool bIsUnitsComputed = false;

        #endregion

        #region cTOR
        /// <summary>
        /// The vertex and normal lists stay null here; SetStripData or CloneCommonCode creates
        /// them.
        /// </summary>
        public TesselationItemObject()
        {
            m_ShapeArray = new List<ITesselationShape>();
            m_FaceArray = new List<ESTesselationFace>();
            m_BoundingBox = new Box3D();
            ISMODIFIED = false;
            m_EdgeIds = new Dictionary<uint, ITesselationShape>();
        }

        public NODETYPE GetNodeType()
        { return NODETYPE.TESSELATION_OBJ; }

        #endregion

        #region EdgesLine
        /// <summary>
        /// Returns a fresh copy of the edge-map keys, so the caller may change it freely; null
        /// after DeleteNodeObjectData.
        /// </summary>
        public List<uint> NODE_EDGELIST
        {
            get
            {
                List<uint> returnList = null;
                 if(m_EdgeIds != null)
                {
                    returnList = new List<uint>(m_EdgeIds.Keys);
                }
                return returnList;
            }
        }

        /// <summary>
        /// Null when the id is not in the map or the map has been released.
        /// </summary>
        public ITesselationShape GetLineShapeAt(uint shapeId)
        {
            if (m_EdgeIds != null)
            {
                if (m_EdgeIds.ContainsKey(shapeId))
                {
                    return m_EdgeIds[shapeId];
                }
            }
            return null;
        }
        #endregion
        #region Triangular StripMesh
        /// <summary>
        /// Builds an empty strip of the requested type, records it, and stamps it with the file
        /// unit and this object as parent. Returns null and creates nothing when the file unit
        /// can't be resolved, for example when there is no tree node or the first one has no
        /// parent, and also for a strip type not listed below.
        /// </summary>
        internal ITesselationShape CreateNewShapeNode(TESSELATIONSTRIPTYPE StripType)
        {
            ITesselationShape newShapeStrip = null;

            CCEUNITS drarinixUnitInFile = CCEUNITS.NONE;
            if (!GetSourceFileUnit(ref drarinixUnitInFile))
            {
                return newShapeStrip;
            }

            switch (StripType)
            {
                case TESSELATIONSTRIPTYPE.TRIANGLE_STRIP:
                    newShapeStrip = new TriangularStrip();
                    break;
                case TESSELATIONSTRIPTYPE.POLYGON_STRIP:
                    newShapeStrip = new PolyStrip();
                    break;

                case TESSELATIONSTRIPTYPE.LINE_STRIP:
                    IsEdgeDataAvailable = true;
                    newShapeStrip = new LineStrip();
                    // Line strips also get an entry keyed by their own GL id; Dictionary.Add
                    // throws if that id is already present.
                    m_EdgeIds.Add((uint)(newShapeStrip as LineStrip).m_LineStpGlId,newShapeStrip);
                    break;
                case TESSELATIONSTRIPTYPE.FAN_STRIP:
                    newShapeStrip = new FanStrip();
                    break;

            }

            // The new strip's index is the list count before this Add, which is the value later
            // passed to SetFaceCumulativeStripCount.
            if (newShapeStrip != null)
            {
                m_ShapeArray.Add(newShapeStrip);
                (newShapeStrip as TesselationStrip).SetFileUnit(drarinixUnitInFile);
                (newShapeStrip as TesselationStrip).PARENTTESSELATEDOBJECT = this;
            }
            return newShapeStrip;
        }

        internal int GetShapeCount()
        {
            return m_ShapeArray != null ? m_ShapeArray.Count : 0;
        }

        internal int GetFaceCount()
        {
            return m_FaceArray != null ? m_FaceArray.Count : 0;
        }

        /// <summary>
        /// Returns a clone, so the caller's changes don't reach the stored face; Index must lie
        /// within the face list.
        /// </summary>
        public TesselationFace GetTesselatedFaceAt(int Index)
        {
            if (m_FaceArray != null)
            {
                return m_FaceArray[Index].Clone2();
            }
            return new TesselationFace();
        }


        /// <summary>
        /// Null when the index is at or past the strip count.
        /// </summary>
        internal ITesselationShape GetShapeAtIndex(int ShapeIndex)
        {
            if (m_ShapeArray != null && ShapeIndex < m_ShapeArray.Count)
            {
                return m_ShapeArray[ShapeIndex];
            }
            return null;
        }

        /// <summary>
        /// Reads the FILE_UNITS property of the root file item above the first tree node. Returns
        /// false only when there is no tree node or that node has no parent; otherwise it returns
        /// true even if the property lookup fails. In that case fileUnit keeps the caller's value
        /// and nothing is cached.
        /// </summary>
        private bool GetSourceFileUnit(ref CCEUNITS fileUnit)
        {
            if (bIsUnitsComputed)
            {
                fileUnit = m_Units;
                return true;
            }

            if (this.TreeNodes.Count != 0)
            {

                // Only the first tree node is consulted, even when the object has several.
                TesselationItemNode node = (TesselationItemNode)TreeNodes[0];

                if (node.Parent != null)
                {

                    // GetRootFileItemNode climbs to the topmost FileItemNode above the node.
                    FileItemObject rootFile = this.GetRootFileItemNode(node.Parent as FileItemNode).OriginalDataObject as FileItemObject;
                    StringCollection listValue = null;
                    VALUE_TYPE valueType = VALUE_TYPE.STRING;
                    if (rootFile.GetPropertyData(PROPERTY.FILE_UNITS, ref listValue, ref valueType))
                    {

                        if (listValue != null && listValue.Count > 0)
                        {
                            // Only the first string of the property is used; if the collection is
                            // empty, m_Units keeps its current value and is still cached below.
                            m_Units = GeneralUtility.ConvertStringToDRARINIXUnits(listValue[0]);
                        }
                        fileUnit = m_Units;
                        bIsUnitsComputed = true;
                    }                        
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Transforms every vertex and normal into new lists that replace the old ones, then
        /// rebuilds the bounding box. The old box is transformed and passed, together with the
        /// transformed point coordinates and the z and x directions, to ComputeBBoxFor2Dirs. The
        /// new box is built from the points that call leaves in placeHolderList.
        /// </summary>
        public void TransformData(DRARINIX.MathUtil.EsTransfMatrix transf)
        {
            {
                List<float> iTransformedVertices = new List<float>(m_TessItemvertices.Count);
                // Collects each transformed point's coordinate array for the bounding-box call.
                ArrayList countList = new ArrayList(m_TessItemvertices.Count / 3);
                int i = 0;
                // Steps three floats at a time; for example, 6 floats give points at i = 0 and i =
                // 3.
                for (i = 0; i < m_TessItemvertices.Count; i += 3)
                {
                    EsPoint p = new EsPoint(m_TessItemvertices[i],
                        m_TessItemvertices[i + 1], m_TessItemvertices[i + 2]);

                    EsPoint res = transf.Transform(p);

                    iTransformedVertices.Add((float)res.X);
                    iTransformedVertices.Add((float)res.Y);
                    iTransformedVertices.Add((float)res.Z);
                    countList.Add(res.coord);
                }

                m_TessItemvertices.Clear();
                m_TessItemvertices = null;
                m_TessItemvertices = iTransformedVertices;
                Box3D iTransfBBox = transf.Transform(m_BoundingBox);
                ArrayList placeHolderList = new ArrayList();
                placeHolderList.AddRange(m_TessItemvertices);
                DRARINIX.DisplayUtility.TesselationUtility.ComputeBBoxFor2Dirs(
                    new DRARINIX.MathUtil.EsVector(0, 0, 1).coord,
                    new DRARINIX.MathUtil.EsVector(1, 0, 0).coord,
                    countList, iTransfBBox, ref placeHolderList);

                List<EsPoint> bBoxPoints = new List<EsPoint>();
                for (i = 0; i < placeHolderList.Count; i++)
                {
                    // Each entry is cast with as, so the bounding-box call must leave double[]
                    // points in the list.
                    EsPoint point = new EsPoint(placeHolderList[i] as double[]);
                    bBoxPoints.Add(point);
                }
                Box3D b = new Box3D(bBoxPoints);
                m_BoundingBox = b;

            }
            // Normals are optional and go through the vector overload of Transform.
            if (m_TessItemnormals != null)
            {
                List<float> iTransformedNormals = new List<float>(m_TessItemnormals.Count);
                for (int i = 0; i < m_TessItemnormals.Count; i += 3)
                {
                    EsVector p = new EsVector(m_TessItemnormals[i],
                        m_TessItemnormals[i + 1], m_TessItemnormals[i + 2]);

                    EsVector res = transf.Transform(p);

                    iTransformedNormals.Add((float)res.i);
                    iTransformedNormals.Add((float)res.j);
                    iTransformedNormals.Add((float)res.k);
                }

                m_TessItemnormals.Clear();
                m_TessItemnormals = null;
                m_TessItemnormals = iTransformedNormals;
            }
        }

        /// <summary>
        /// Recurses upward until it reaches a node with no parent; it returns null when a parent is
        /// not a FileItemNode, because the cast then yields null.
        /// </summary>
        private FileItemNode GetRootFileItemNode(FileItemNode fileItemNode)
        {
            if (fileItemNode != null)
            {
                if (fileItemNode.Parent == null)
                    return fileItemNode;
                return this.GetRootFileItemNode(fileItemNode.Parent as FileItemNode);
            }
            return null;
        }

        /// <summary>
        /// Closes a face over the strips from the previous face's end (0 for the first face) up to
        /// Index, and takes its colour from the first strip in that range. For example, if the last
        /// face ended at 4 and Index is 9, the new face spans strips 4 to 9. The strip at the start
        /// index must already exist.
        /// </summary>
        internal void SetFaceCumulativeStripCount(int Index)
        {
            int StartIndex = 0;
            if (m_FaceArray.Count != 0)
            {
                StartIndex = m_FaceArray[m_FaceArray.Count - 1].StripEndIndex;
            }
            DRARINIXColor iFaceColor = m_ShapeArray[StartIndex].GetColor();
            ESTesselationFace tesselationFace = new ESTesselationFace(0, iFaceColor, StartIndex, Index, this);
            m_FaceArray.Add(tesselationFace);

        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<ESTesselationFace> GetFaceArray()
        {
            if(m_FaceArray != null)
            {
                return m_FaceArray;
            }
            return null;
        }

        /// <summary>
        /// Returns the live list, so the caller's changes affect this object.
        /// </summary>
        public List<ITesselationShape> GetShapeArray()
        { return m_ShapeArray; }

        #endregion

        #region DetailXML

    /// <summary>
    /// The base builds m_esDataNode, which must already carry an esDataType attribute. This method
    /// then appends an esTesselationDetail element whose esTesselationFileName child stays empty
    /// until UpdateNodeNameinXMLs fills it.
    /// </summary>
    public XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue)
    {
        // Create the base attributes
        base.CreateESDataNode(detailinfoDoc, nextvalue);

        XmlAttributeCollection nodeAttrib = m_esDataNode.Attributes;
        nodeAttrib["esDataType"].Value = GetEsDataType().ToString();

        XmlNode esTesselationDetail = detailinfoDoc.CreateNode(XmlNodeType.Element, "esTesselationDetail", null);
        CreateTesselationDataNode(ref esTesselationDetail, detailinfoDoc);
        m_esDataNode.AppendChild(esTesselationDetail);

        return m_esDataNode;
    }

    private void CreateTesselationDataNode(ref XmlNode TesselationDataNode, XmlDocument detailinfoDoc)
    {
        XmlNode esTesselationFileName = detailinfoDoc.CreateNode(XmlNodeType.Element, "esTesselationFileName", null);
        TesselationDataNode.AppendChild(esTesselationFileName);

    }

    /// <summary>
    /// Does nothing before CreateESDataNode has built the node. For example, name "A&amp;B" with id
    /// 7 gives "A_B7.jt".
    /// </summary>
    protected override void UpdateNodeNameinXMLs(string sName)
    {
        if (m_esDataNode != null)
        {
            XmlNode esTesselationFileNameNode = m_esDataNode.SelectSingleNode("esTesselationDetail/esTesselationFileName");
            if (esTesselationFileNameNode != null)
            {
                string tempSName = sName;
                if (tempSName.Contains("&"))
                {
                    // '&' is replaced in the stored name.
                    tempSName = tempSName.Replace('&', '_');
                }
                esTesselationFileNameNode.InnerText = tempSName + GetEsId() + ".jt";
            }
        }
    }

        #endregion

        #region properties

        public ESDATATYPE GetEsDataType()
        {
            return ESDATATYPE.Tesselation;
        }

        /// <summary>
        /// Divides every bound by the unit conversion factor; for example, a factor of 10 turns an
        /// XMax of 50 into 5. When the units can't be resolved, the factor for NONE is used.
        /// </summary>
        public void SetBoundingBox(BoundingBox BoundingBox)
        {
            DRARINIX.EnSuiteUIUtility.CCEUNITS fileUnits = DRARINIX.EnSuiteUIUtility.CCEUNITS.NONE;
            GetSourceFileUnit(ref fileUnits);

            double UnitConversionFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(fileUnits);
            m_BoundingBox.xmax = BoundingBox.XMax / UnitConversionFactor;
            m_BoundingBox.xmin = BoundingBox.XMin / UnitConversionFactor;
            m_BoundingBox.ymax = BoundingBox.YMax / UnitConversionFactor;
            m_BoundingBox.ymin = BoundingBox.YMin / UnitConversionFactor;
            m_BoundingBox.zmax = BoundingBox.ZMax / UnitConversionFactor;
            m_BoundingBox.zmin = BoundingBox.ZMin / UnitConversionFactor;
        }

        /// <summary>
        /// Returns the stored unit-divided values as they are, without multiplying them back.
        /// </summary>
        public BoundingBox GetBoundingBox()
        {
            BoundingBox boundingBox = new BoundingBox();

            boundingBox.XMax = m_BoundingBox.xmax;
            boundingBox.XMin = m_BoundingBox.xmin;
            boundingBox.YMax = m_BoundingBox.ymax;
            boundingBox.YMin = m_BoundingBox.ymin;
            boundingBox.ZMax = m_BoundingBox.zmax;
            boundingBox.ZMin = m_BoundingBox.zmin;

            return boundingBox;
        }

        /// <summary>
        /// pass by reference since array was getting copied to uiptool again and again for every segment during bottomup serialization
        /// </summary>

        internal void GetBoundingBox(ref DRARINIX.EnSuiteUIUtility.Box3D BoundingBox)
        {
            BoundingBox.xmax = m_BoundingBox.xmax;
            BoundingBox.xmin = m_BoundingBox.xmin;
            BoundingBox.ymax = m_BoundingBox.ymax;
            BoundingBox.ymin = m_BoundingBox.ymin;
            BoundingBox.zmax = m_BoundingBox.zmax;
            BoundingBox.zmin = m_BoundingBox.zmin;
        }
        #endregion

        #region INodeDataObject Members

        /// <summary>
        /// Releases all state in order: one GL list per edge id, each strip's data, each face's
        /// data, then vertices and normals, and finally the base ClearData.
        /// </summary>
        public void DeleteNodeObjectData()
        {
            if(m_EdgeIds != null)
            {
                List<uint> tempList = new List<uint>(m_EdgeIds.Keys);

                for (int i = 0; i < tempList.Count; i++)
                {
                    // Deletes exactly one GL list for each edge id.
                    GlUtility.DelGLListAndId(tempList[i], 1);                    
                }                
                tempList.Clear();
                m_EdgeIds.Clear();
                m_EdgeIds = null;
            }

            if(this.m_ShapeArray != null)
            {
                if(m_ShapeArray.Count != 0)
                {
                    // Walks backwards so that RemoveAt never shifts entries that have not yet been
                    // visited.
                    for (int i = m_ShapeArray.Count-1; i >= 0; i--)
                    {
                        TesselationStrip tempStrip = m_ShapeArray[i] as TesselationStrip;
                        m_ShapeArray.RemoveAt(i);
                        tempStrip.ClearStripData();
                        tempStrip = null;
                    }
                    m_ShapeArray.Clear();
                    m_ShapeArray = null;
                }
            }

            if (this.m_FaceArray != null)
            {
                if (m_FaceArray.Count != 0)
                {
                    for (int i = 0; i < m_FaceArray.Count; i++)
                    {
                        m_FaceArray[i].ClearData();
                    }
                    m_FaceArray.Clear();
                    m_FaceArray = null;
                }
            }

            if(m_TessItemvertices != null && m_TessItemvertices.Count > 0)
            {
                m_TessItemvertices.Clear();
                m_TessItemvertices = null;
            }

            if(m_TessItemnormals != null && m_TessItemnormals.Count > 0)
            {
                m_TessItemnormals.Clear();
                m_TessItemnormals = null;
            }
            ClearData();
        }

        /// <summary>
        /// Creates an empty object and registers its XML node in the parent file's detail document
        /// under that file's next id. CloneCommonCode then copies this object's data into it.
        /// </summary>
        public DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
        {
            EsDataObject iParentFileEsDataObject = ParentFileNode.GetEsDataObject();
            XmlDocument docXml = iParentFileEsDataObject.GetDetailInfoXMLDocument();
            TesselationItemObject iTessObject = new TesselationItemObject();
            int nextId = Convert.ToInt32(iParentFileEsDataObject.GetNextID());
            XmlNode iTessElement = iTessObject.CreateESDataNode(docXml, nextId);
            iParentFileEsDataObject.AddesData(iTessElement);
            return CloneCommonCode(iTessObject) as TesselationItemObject;
        }

        /// <summary>
        /// Deep copies vertices, normals and strips, and re-parents the strips to the clone. Faces
        /// are rebuilt for the clone. Line strip clones are entered into the clone's edge map by
        /// their own GL id.
        /// </summary>
        internal INodeDataObject CloneCommonCode(TesselationItemObject tesselationItemObject)
        {
            tesselationItemObject.ISMODIFIED = ISMODIFIED;
            tesselationItemObject.IsEdgeDataAvailable = IsEdgeDataAvailable;
            int i = 0;
            if(m_TessItemvertices != null)
            {
                if(tesselationItemObject.m_TessItemvertices == null)
                {
                    // The clone's lists start out null. Values are appended, so any vertices the
                    // clone already held stay in front of the copied ones.
                    tesselationItemObject.m_TessItemvertices = new List<float>(this.m_TessItemvertices.Count);
                }
                for (i = 0; i < m_TessItemvertices.Count; i++)
                {
                    tesselationItemObject.m_TessItemvertices.Add(m_TessItemvertices[i]);
                }
            }

            if(m_TessItemnormals != null)
            {
                if(tesselationItemObject.m_TessItemnormals == null)
                {
                    tesselationItemObject.m_TessItemnormals = new List<float>(m_TessItemnormals.Count);
                }
                for (i = 0; i < m_TessItemnormals.Count; i++)
                {
                    tesselationItemObject.m_TessItemnormals.Add(m_TessItemnormals[i]);
                }
            }
            if(m_ShapeArray != null)
            {
                for (i = 0; i < m_ShapeArray.Count; i++)
                {
                    ITesselationShape tessShape = null;
                    TESSELATIONSTRIPTYPE tessStripType = m_ShapeArray[i].GetTesselationStripType();
                    switch (tessStripType)
                    {
                        case TESSELATIONSTRIPTYPE.FAN_STRIP:
                            tessShape = (m_ShapeArray[i] as FanStrip).Clone();
                            break;
                        case TESSELATIONSTRIPTYPE.LINE_STRIP:
                            tesselationItemObject.IsEdgeDataAvailable = IsEdgeDataAvailable;
                            tessShape = (m_ShapeArray[i] as LineStrip).Clone();
                            // Keyed by the clone's own GL id; Add throws if that id is already in
                            // the clone's map.
                            tesselationItemObject.m_EdgeIds.Add((uint)(tessShape as LineStrip).m_LineStpGlId, tessShape);
                            break;
                        case TESSELATIONSTRIPTYPE.POLYGON_STRIP:
                            tessShape = (m_ShapeArray[i] as PolyStrip).Clone();
                            break;
                        case TESSELATIONSTRIPTYPE.TRIANGLE_STRIP:
                            tessShape = (m_ShapeArray[i] as TriangularStrip).Clone();
                            break;
                    }
                    (tessShape as TesselationStrip).PARENTTESSELATEDOBJECT = tesselationItemObject;
                    tesselationItemObject.m_ShapeArray.Add(tessShape);
                }
            }

            if (m_FaceArray != null)
            {
                for (i = 0; i < m_FaceArray.Count; i++)
                {
                    ESTesselationFace currFace = m_FaceArray[i];
                    // Rebuilds each start index the same way SetFaceCumulativeStripCount does, and
                    // takes the colour from the source strip at that index.
                    int startIndex = (i == 0) ? 0 : m_FaceArray[i - 1].StripEndIndex;
                    tesselationItemObject.m_FaceArray.Add(new ESTesselationFace(0, m_ShapeArray[startIndex].GetColor(), startIndex, currFace.StripEndIndex, tesselationItemObject));
                }
            }

            tesselationItemObject.m_BoundingBox = m_BoundingBox;
            // Assigned through the property setter, so the clone's esDataSubType attribute is
            // updated if its node has one.
            tesselationItemObject.DataSubType = m_ESDataSubType;

            // Metadata is copied only when the clone has an XML node, which CloneDataObject
            // ensures.
            if(tesselationItemObject.m_esDataNode != null)
            {
                CopyMetaDataPropertiesTo(tesselationItemObject);
            }
            return tesselationItemObject;
        }
        #endregion
        #region IESdataObject Members

        /// <summary>
        /// The setter keeps the XML attribute in step, but only updates an attribute that already
        /// exists; it never adds one.
        /// </summary>
        public UnifiedInterop.ESDATASUBTYPE DataSubType
        {
            get
            {
                return m_ESDataSubType;
            }
            set
            {
                m_ESDataSubType = value;
                if (m_esDataNode != null)
                {
                    if (m_esDataNode.Attributes["esDataSubType"] != null)
                    {
                        m_esDataNode.Attributes["esDataSubType"].Value = this.GetEsDataSubTypeString();
                    }
                }
            }
        }

        internal void SetEsDataSubtype(UnifiedInterop.ESDATASUBTYPE esDataSubType)
        { DataSubType = esDataSubType; }

        /// <summary>
        /// FACET and ROUNDEDFACET both map to "Faceset"; any other subtype gives null.
        /// </summary>
        public string GetEsDataSubTypeString()
        {
            String DataSubType_out = null;
            switch (m_ESDataSubType)
            {
                case UnifiedInterop.ESDATASUBTYPE.FACET:
                case UnifiedInterop.ESDATASUBTYPE.ROUNDEDFACET:
                    DataSubType_out = "Faceset";
                    break;
                case UnifiedInterop.ESDATASUBTYPE.LINE:
                    DataSubType_out = "Lineset";
                    break;
                case UnifiedInterop.ESDATASUBTYPE.POINT:
                    DataSubType_out = "Pointset";
                    break;
                default: break;
            }

            return DataSubType_out;
        }


        public UnifiedInterop.ESDATASUBTYPE GetEsDataSubtype()
        { return DataSubType; }

        #endregion


        /// <summary>
        /// The first vertex list is adopted by reference and later lists are appended to it. A
        /// normal list replaces the current one by reference. Unlike the pointer overload, no unit
        /// conversion is applied.
        /// </summary>
        public void SetStripData(List<float> VerticesArray, List<float> NormalArray)
        {
            if (VerticesArray != null)
            {
                if (m_TessItemvertices == null)
                {
                    m_TessItemvertices = VerticesArray;
                }
                else
                { 
                    m_TessItemvertices.AddRange(VerticesArray); 
                }                                        
            }

            if (NormalArray != null)
            { m_TessItemnormals = NormalArray; }
        }

        /// <summary>
        /// Copies noVertices*3 and noNormal*3 floats, replacing any earlier lists. Vertices are
        /// divided by the unit factor (a factor of 1000 turns 2500 into 2.5), while normals are
        /// copied unchanged. A null pointer or a zero count leaves that list as it was.
        /// </summary>
        unsafe public void SetStripData(int noVertices, float* Vertices, int noNormal, float* Normals)
        {
            EnSuiteUIUtility.CCEUNITS DRARINIXFileUnits = DRARINIX.EnSuiteUIUtility.CCEUNITS.NONE;
            GetSourceFileUnit(ref DRARINIXFileUnits);

            if (Vertices != null && noVertices != 0)
            {
                m_TessItemvertices = new List<float>(noVertices);
                float UnitConversionFactor = (float)DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(DRARINIXFileUnits);
                for (int i = 0; i < (noVertices * 3); i++)
                { m_TessItemvertices.Add(Vertices[i] / UnitConversionFactor); }
            }
            if (Normals != null && noNormal != 0)
            {
                m_TessItemnormals = new List<float>(noNormal);
                for (int i = 0; i < (noNormal* 3); i++)
                { m_TessItemnormals.Add(Normals[i]); }
            }
            Vertices = null;
            Normals = null;
        }

        /// <summary>
        /// Point n is read from floats 3n to 3n+2, widened to double; returns null when 3n is at or
        /// past the float count.
        /// </summary>
        public double[] GetTessVertexAtIndex(int Index)
        {
            if (m_TessItemvertices.Count > Index * 3)
            {
                double[] Points = new double[3];

                Points[0] = m_TessItemvertices[Index * 3];
                Points[1] = m_TessItemvertices[(Index * 3) + 1];
                Points[2] = m_TessItemvertices[(Index * 3) + 2];

                return Points;
            }
            return null;
        }
        /// <summary>
        /// Same layout and bounds rule as GetTessVertexAtIndex, applied to the normals.
        /// </summary>
        public double[] GetTessNormalAtIndex(int Index)
        {
            if (m_TessItemnormals.Count > Index * 3)
            {
                double[] Points = new double[3];

                Points[0] = m_TessItemnormals[Index * 3];
                Points[1] = m_TessItemnormals[(Index * 3) + 1];
                Points[2] = m_TessItemnormals[(Index * 3) + 2];

                return Points;
            }
            return null;
        }


        /// <summary>
        /// Hands out the live lists, not copies, so the caller's changes affect this object.
        /// </summary>
        public void GetTesselatedVertexAndNormal(ref List<float> VertesData, ref List<float> NormalData)
        {
            VertesData = m_TessItemvertices;
            NormalData = m_TessItemnormals;
        }

        public void GetTesselatedVertices(ref List<float> VertexData)
        {
            VertexData = m_TessItemvertices;
        }

        /// <summary>
        /// Returns a new empty pick object whatever DataTag is.
        /// </summary>
        public IPickDataObject GetEntityData(int DataTag)
        {
            return new DRARINIX_TessData();
        }


        /// <summary>
        /// Counts points, not floats: 9 floats give 3.
        /// </summary>
        public void GetNormalCount(ref int NoNormal_out)
        {
            NoNormal_out = 0;
            if (m_TessItemnormals != null)
                NoNormal_out = m_TessItemnormals.Count / 3;
        }

        /// <summary>
        /// Copies every float into the caller's buffers, which must hold at least
        /// GetVerticesCount*3 and GetNormalCount*3 floats. A null buffer skips its list.
        /// </summary>
        unsafe public void GetStripData(ref float* Vertices_out, ref float* Normals_out)
        {
            if (m_TessItemvertices != null && Vertices_out != null)
            {
                for (int i = 0; i < m_TessItemvertices.Count ; i++)
                {
                    Vertices_out[i] = m_TessItemvertices[i];
                }
            }

            if (m_TessItemnormals != null && Normals_out != null)
            {
                for (int i = 0; i < m_TessItemnormals.Count ; i++)
                {
                    Normals_out[i] = m_TessItemnormals[i];
                }
            }
        }

        public void GetVerticesCount(ref int NoVerteices_out)
        {
            NoVerteices_out = 0;
            if (m_TessItemvertices != null)
                NoVerteices_out = m_TessItemvertices.Count / 3;
        }

        /// <summary>
        /// Looks only in the edge map, so only line strips are found. Returns null when the id is
        /// unknown, the map has been released, or the strip is not an ITessGeometry.
        /// </summary>
        internal ITessGeometry GetShapeWithGLID(int GLId, UnifiedInterop.TESSELATIONSTRIPTYPE StripType)
        {
            uint UIntGLId = (uint)GLId;
            if(m_EdgeIds != null)
            {
                if(m_EdgeIds.ContainsKey(UIntGLId))
                {
                    return m_EdgeIds[UIntGLId] as ITessGeometry;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes NODENAME + id + ".jt" in FolderPath through the native exporter; true when the
        /// exporter answers success (0).
        /// </summary>
        public bool Save(string FolderPath, ref int ID)
        {
            string fileName = FolderPath + "\\" + NODENAME + GetEsId() + ".jt";
            CCEUNITS fileUnits = CCEUNITS.NONE;
            // Units that can't be resolved are passed to the exporter as the string for NONE.
            GetSourceFileUnit(ref fileUnits);
            string FileUnitsString = GeneralUtility.ConvertDRARINIXUnitToString(fileUnits);
            // The first tree node must exist and be an ITesselationItemNode.
            return SaveTesselationNodeAsJTFile((TreeNodes[0] as ITesselationItemNode), FileUnitsString, fileName) == 0;
        }


    }
}
