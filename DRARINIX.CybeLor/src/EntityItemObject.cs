using System;
using System.Collections.Generic;
using System.Linq;
using DRARINIX.MelveTor;
using System.Xml;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CybeLor
{
    /// <summary>
    /// class represents nodeobject for PS
    /// </summary>
    public class EntityItemObject: DRARINIXDataObjects, INodeDataObject, IDataObject
    {

        public EntityItemObject()
        {
            DataSubType = ESDATASUBTYPE.Solids;
            base.ISMODIFIED = false;
        }

        #region .NET PS members / properties

        /// <summary>Set by the analysis tools while the document's GL data is recreated, so the body is meshed for analysis.</summary>
        public bool NeedMeshForAnalysis { get; set; }

        int m_OriginalPStag  ;

          /// <summary>
        /// PSTag accessor
        /// Attaches the ES ID attribute, sets the data sub type, computes the BBox unless
        /// LoadSettings.m_PSBoxComputation is set, and collects the transparent faces.
        /// </summary>
        internal int m_PStag
        {
            set
            {
                // A zero tag always runs the setup steps, even when assigned again; any other tag
                // runs them only when it differs from the stored one.
                if (m_OriginalPStag == 0 || m_OriginalPStag != value)
                {
                    m_OriginalPStag = value;
                    // Runs first so the ES ID attribute is on the entity before the sub type, box
                    // and transparency steps read it.
                    AttachESIDAttribute();
                    SetESDataSubType();
                    // When box computation is deferred the box is left unset, and SPHERERADIUS
                    // then returns the stored radius instead.
                    if (!LoadSettings.m_PSBoxComputation)
                    {
                        ComputeBoundingBox();
                    }
                    // Runs after SetESDataSubType, because it returns early for anything other
                    // than solids and sheets.
                    CollectTransparentFaces();
                }
            }
            get
            {
                return m_OriginalPStag ;
            }
        }

        /// <summary>
        /// Collects and saves the transparency faces if the entity is solid or sheet. While loading the document what ever faces were transparent will be collected here.
        /// </summary>
        private void CollectTransparentFaces()
        {
            ESDATASUBTYPE eEsType = GetESDataSubType();
            if (eEsType != ESDATASUBTYPE.Solids && eEsType != ESDATASUBTYPE.Sheets)
                return;

            List<int> lFaceList = new List<int>();
            bool bAllFacesGot = false;
            // Uses the face tags recorded from the graphics events when there are any, and
            // otherwise asks the modeller for every face of the body.
            if (m_PSFaceTag != null && m_PSFaceTag.Count > 0)
                lFaceList = m_PSFaceTag;
            else
            {
                PsUtility.GetFaceList(m_PStag, ref lFaceList);
                bAllFacesGot = true;
            }

            if (lFaceList.Count < 1)
                return;

            // Replaces any earlier transparency map, so alpha values set before the tag changed
            // are dropped.
            m_FaceAlpha = new SortedDictionary<int, double>();  
            double dAlpha = 0.0;
            for (int i = 0; i < lFaceList.Count; i++)
            {
                // Faces with zero alpha are never stored, which keeps a non-empty map meaning at
                // least one face is transparent.
                if (PsUtility.GetTransparencyValue(lFaceList[i], ref dAlpha) == true && dAlpha != 0.0)
                    m_FaceAlpha.Add(lFaceList[i], dAlpha);
                    
            }
            // Only the list fetched here is cleared; m_PSFaceTag is the shared mapping list and
            // must keep its entries.
            if (bAllFacesGot == true)
                lFaceList.Clear();
        }

        /// <summary>
        /// This method get the alpha value of the PS face tag
        /// </summary>
        /// <param name="l_iPsFaceTag">PS face tag</param>
        /// <param name="dFaceAlpha">Alpha value of the face</param>
        /// <returns>Boolean indicating successful execution of the code</returns>
        internal bool GetFaceAlpha(int l_iPsFaceTag, ref double dFaceAlpha)
        {
            if (m_FaceAlpha == null || m_FaceAlpha.ContainsKey(l_iPsFaceTag) == false)
                return false;
            dFaceAlpha = m_FaceAlpha[l_iPsFaceTag];
            return true;
        }

        /// <summary>
        /// This method saves the alpha value for a face. If the value is zero, the face is removed from the dictionary or un inseryed
        /// </summary>
        /// <param name="l_iPsId">PS face tag</param>
        /// <param name="dFaceAlpha">Alpha value of the face</param>
        internal void SetFaceAlpha(int l_iPsId, double dFaceAlpha)
        {
            if (m_FaceAlpha == null)
                m_FaceAlpha = new SortedDictionary<int, double>();  

            // Zero alpha means opaque: it removes the entry, or adds nothing, so
            // HasTransparentFaces stays accurate.
            if (m_FaceAlpha.ContainsKey(l_iPsId))
            {
                if (dFaceAlpha == 0)
                    m_FaceAlpha.Remove(l_iPsId);
                else
                    m_FaceAlpha[l_iPsId] = dFaceAlpha;
            }
            else
            {
                if (dFaceAlpha != 0)
                    m_FaceAlpha.Add(l_iPsId, dFaceAlpha);
            }
        }

        /// <summary>
        /// This is a read only proeprty which indicated whether the PS tag has transparent faces or not
        /// </summary>
        internal bool HasTransparentFaces
        {
            get{
                if (m_FaceAlpha != null && m_FaceAlpha.Count > 0)
                    return true;
                else 
                    return false;
            }
        }

        #endregion

        #region .NET BBox region

        /// <summary>
        /// BBox accessor
        /// </summary>
        public Box3D BoundingBox
        {
            get
            {
                return base.GetLocalBoundingBox();
            }
            set
            {
                base.SetLocalBoundingBox(value);
            }
        }

        /// <summary>
        /// Allows to compute the bounding box i.d., xmin, xmax,etc
        /// </summary>
        private void ComputeBoundingBox()
        {
            // An invalid tag leaves the previous bounding box in place.
            if ( PsUtility.IsValidEnty(m_OriginalPStag) == false)
            {
                return;
            }

            BoundingBox=PsUtility.GetBoundingBox(m_OriginalPStag);
        }
        #endregion

        #region IDataObject members

        public NODETYPE GetNodeType()
        {
            return NODETYPE.GEOMETRY_ITEM;
        }

        #endregion

        #region INodeDataObject members

        void SetESDataSubType()
        {
            // Body types not listed here leave the sub type unchanged.
            BODYTYPE iType= (BODYTYPE)PsUtility.GetBodyType(m_OriginalPStag);
            switch (iType)
            {
                case BODYTYPE.BODYTYPE_SOLID:
                    DataSubType = ESDATASUBTYPE.Solids;
                    break;
                case BODYTYPE.BODYTYPE_SHEET:
                    DataSubType = ESDATASUBTYPE.Sheets;
                    break;
                case BODYTYPE.BODYTYPE_CURVE:
                    DataSubType = ESDATASUBTYPE.Curves;
                    break;
               case BODYTYPE.BODYTYPE_POINT:
                    DataSubType = ESDATASUBTYPE.Points;
                    break;
                // A null body is treated as a solid.
                case BODYTYPE.NullBody:
                    DataSubType = ESDATASUBTYPE.Solids;
                    break;
            }
        }

        #region CreateESDataNode

        /// <summary>
        /// This method create the ES Data node for the PS entity
        /// </summary>
        /// <param name="detailinfoDoc">Document in which the node has to be created</param>
        /// <param name="nextvalue">Next ES ID for the entity</param>
        /// <returns>XmlNode</returns>
        public XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue)
        {
            // create basenode and attributes
            base.CreateESDataNode(detailinfoDoc, nextvalue);
            XmlAttributeCollection attributecollection = m_esDataNode.Attributes;
            attributecollection["esDataType"].Value = ESDATATYPE.Geometry.ToString();
            XmlNode childnode3;
            childnode3 = detailinfoDoc.CreateNode(XmlNodeType.Element, "DataRef", null);
            // The DataRef comes from the static counter shared by all instances, not from
            // nextvalue; the counter is incremented after use.
            childnode3.InnerText = (m_EsIDIndex ++).ToString();
            m_esDataNode.AppendChild(childnode3);

            // return the esdata
            return m_esDataNode;
        }      
        #endregion

        #region CloneDataObject

        /// <summary>
        /// creates a clone based on the ESDATASUBTYPE
        /// </summary>
        /// <param name="ParentFileNode">Parent File Node.</param>
        /// <returns>EsDataObject.</returns>
        public  DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
        {
            //get the xml file node
            EsDataObject esDataObjects = ParentFileNode.GetEsDataObject();

            //get the ES document of the parent node
            XmlDocument parent = esDataObjects.GetDetailInfoXMLDocument();

            EntityItemObject esDataObject = new EntityItemObject();
            // create the ES Data node 
            int iESid = Convert.ToInt32(esDataObjects.GetNextID());
            // The XML node is created and added before the tag is assigned, so AttachESIDAttribute
            // can read the DataRef when m_PStag is set.
            XmlNode xmlNode=esDataObject.CreateESDataNode(parent, iESid);

            esDataObjects.AddesData(xmlNode);
            int lTag=0;
           // Clones the modeller entity, so the new item gets its own tag instead of sharing this
           // one.
           PsUtility.CopyEntity(m_OriginalPStag,ref lTag);
            esDataObject.m_PStag = lTag;
            // Copied after the tag assignment, because the setter's side effects run first.
            esDataObject.ISMODIFIED = ISMODIFIED;

           
            CopyMetaDataPropertiesTo(esDataObject);
            return esDataObject;
        }

        private void AttachESIDAttribute()
        {
            int iAttributeTag=-100;
            int iResult = PsUtility.GetESAttributeValueWithGiveName(m_OriginalPStag, "__ESID", out iAttributeTag);
            int iESID = GetDataRefID();
            // Writes the ES ID when the attribute is not there yet, or when a DataRef exists to
            // store.
            if (iResult == -1 || iESID != 0)
            {
                //assign the DataRef to the "ESID" attribute
                PsUtility.SetAttributeDef(iAttributeTag, m_OriginalPStag, iESID);
            }
        }

        public double SPHERERADIUS
        {
            get
            {
                // With deferred box computation the radius is whatever was last set; otherwise it
                // is always derived from the bounding box and the setter has no effect.
                if (LoadSettings.m_PSBoxComputation)
                    return m_dSphereRadius;
                return Box3D.GetSphereRadius(BoundingBox);
            }
            set
            {
                if (LoadSettings.m_PSBoxComputation)
                    m_dSphereRadius = value;
            }
        }
        double m_dSphereRadius;


        /// <summary>
        /// Reads the sub type from the XML node when it has one and otherwise asks the modeller;
        /// the setter writes only to an existing attribute and is ignored before the node exists.
        /// </summary>
        internal ESDATASUBTYPE DataSubType
        {
            get
            {
                ESDATASUBTYPE ESType= ESDATASUBTYPE.Not_Defined;
                if (m_esDataNode != null && m_esDataNode.Attributes["esDataSubType"] != null)
                {
                    string subdatatype = m_esDataNode.Attributes["esDataSubType"].Value;

                    // Unrecognised attribute text yields NONE.
                    switch (subdatatype)
                    {
                        case "Solids":
                            ESType = ESDATASUBTYPE.Solids;
                            break;
                        case "Sheets":
                            ESType= ESDATASUBTYPE.Sheets;
                            break;
                        case "Curves":
                            ESType = ESDATASUBTYPE.Curves;
                            break;
                        case "Points":
                            ESType = ESDATASUBTYPE.Points;
                            break;
                    }
                }
                else
                {
                    ESType = GetESDataSubType();
                }
                return ESType;
            }
            set
            {
                if (m_esDataNode != null && m_esDataNode.Attributes["esDataSubType"] != null)
                {
                    m_esDataNode.Attributes["esDataSubType"].Value = value.ToString();
                }
            }
        }

        private ESDATASUBTYPE GetESDataSubType()
        {

            BODYTYPE iType = (BODYTYPE)PsUtility.GetBodyType(m_OriginalPStag);
            ESDATASUBTYPE ESType = ESDATASUBTYPE.Not_Defined;
            switch (iType)
            {
                case BODYTYPE.BODYTYPE_SOLID:
                    ESType = ESDATASUBTYPE.Solids;
                    break;
                case BODYTYPE.BODYTYPE_SHEET:
                    ESType= ESDATASUBTYPE.Sheets;
                    break;
                case BODYTYPE.BODYTYPE_CURVE:
                    ESType = ESDATASUBTYPE.Curves;
                    break;
                case BODYTYPE.BODYTYPE_POINT:
                    ESType = ESDATASUBTYPE.Points;
                    break;
                case BODYTYPE.NullBody:
                    ESType = ESDATASUBTYPE.Solids;
                    break;


            }
            return ESType;
        }
        #endregion

        #region Update-SetColor()
        /// <summary>
        /// Saves Color property value in database
        /// </summary>
        /// <param name="color">color object DRARINIXColor</param>
        public void  SetColor(DRARINIXColor color)
        {
            // Stored as text of the form "RGB(255,0,0)" for red 255, green 0 and blue 0.
            string colstr = "RGB(" + color.Red.ToString() + "," + color.Green.ToString() + "," + color.Blue.ToString() + ")";
            base.AddProperty(false, "Color", colstr, UnifiedInterop.VALUE_TYPE.DATATYPE_STRING);
           
            
        }
        #endregion

        #region Get- BaseColor

        /// <summary>
        /// This method returns the color from the attrubute value (color).
        /// Its is used for rerendering the color.
        /// </summary>
        /// <returns>Color</returns>
        public DRARINIXColor GetColor()
        {
            return base.GetColorPropertyValue();
        }

       

        #endregion

        internal int GetDataRefID()
        {
            // Zero means no DataRef yet, which tells AttachESIDAttribute to write the attribute
            // only when the modeller has none.
            if (m_esDataNode == null)
            {
                return 0;
            }

            XmlNode esRefNode = m_esDataNode.SelectSingleNode("DataRef");
            return Convert.ToInt32(esRefNode.InnerText);
        }
        
        public bool Save(string FolderPath, ref int Id)
        {
            Id = m_PStag;
            // Succeeds only for a positive tag; nothing is written to FolderPath.
            if (Id > 0)
                return true;
            
            return false;
        }

        #endregion

        #region ESData Region

        /// <summary>
        /// This methids returns the EsData type for the entity item
        /// </summary>
        /// <returns>ESDATATYPE</returns>
        public ESDATATYPE GetEsDataType()
        {
            return ESDATATYPE.Geometry;
        }

        /// <summary>
        /// This method deletes the nodes data and the gphics representaion ID's if any
        /// </summary>
        public void DeleteNodeObjectData()
        {
            // Graphics lists and the alpha map are released after the base data is cleared.
            ClearData();

            ClearGLPSTagMap();
            if (m_FaceAlpha != null)
            {
                m_FaceAlpha.Clear();
                m_FaceAlpha = null;
            }
        }
        private void DeleteGlTagList(ref SortedList<uint, int> glList)
        {
            if (glList == null || glList.Count < 1)
            {
                return;
            }
            System.Collections.Generic.IList<uint> keys = glList.Keys;
            System.Collections.Generic.IEnumerator<uint> keyEnum = keys.GetEnumerator();
            while (keyEnum.MoveNext())
            {
                // Each display list id is deleted before the mapping is cleared.
                GlUtility.DelGLListAndId(keyEnum.Current, 1);
            }
            keys = null;
            keyEnum = null;
            glList.Clear();
            // Passed by ref, so the caller's field is set to null too and the next mapping event
            // recreates the list.
            glList = null;
        }

        private void DeleteGlTagList(ref List<uint> glList)
        {
            if (glList == null || glList.Count < 1)
            {
                return;
            }
            IEnumerator<uint> keyEnum = glList.GetEnumerator();
            while (keyEnum.MoveNext())
            {
                GlUtility.DelGLListAndId(keyEnum.Current, 1);
            }
            keyEnum = null;
            glList.Clear();
            glList = null;
        }

        private void DeletePSTagList(ref List<int> glList)
        {
            if (glList != null)
            {
                glList.Clear();
                glList = null;
            }
        }

        /// <summary>
        /// Gets the entity data corresponding to DataTag
        /// </summary>
        /// <param name="DataTag">Actual ESDataObject to look through for the Entity data</param>
        /// <returns>MelveTor.IPickDataObject</returns>
        public MelveTor.IPickDataObject GetEntityData(int DataTag)
        {
            DRARINIX_PSData psdata = new DRARINIX_PSData();

            ENTITYTYPE gotEntityType = PsUtility.GetTopolType(DataTag);
            // Topology picks (face, edge or vertex) report body info, whole bodies report the item
            // itself, and anything else keeps the default type.
            if (gotEntityType == ENTITYTYPE.FACE || gotEntityType == ENTITYTYPE.EDGE || gotEntityType == ENTITYTYPE.VERTEX)
            {
                psdata.SetPickDataType(UnifiedInterop.PICKDATATYPE.PS_ENITY);
            }
            else if (PsUtility.IsBody(DataTag) == true)
            {
                psdata.SetPickDataType(UnifiedInterop.PICKDATATYPE.PS_SLD);
            }

            return psdata;
        }
        #region GL/PS mapp tag
        // Setting tags in a clean and organised way.
        public void GLPSTagEventFromGO(uint GLTag, int PSTag)
        {
            if (m_GLFaceTag == null)
            {
                m_GLFaceTag = new List<uint>();
            }
            if (m_PSFaceTag == null)
            {
                m_PSFaceTag = new List<int>();
            }
            // Both lists are appended together so that one index pairs a GL tag with its PS face
            // tag.
            m_GLFaceTag.Add(GLTag);
            m_PSFaceTag.Add(PSTag);
        }

        public void EdgeGOEvent(uint GLTag, int PSTag)
        {
            if (m_GLEdgeTag == null)
            {
                m_GLEdgeTag = new List<uint>();
            }
            if (m_PSEdgeTag == null)
            {
                m_PSEdgeTag = new List<int>();
            }
            m_GLEdgeTag.Add(GLTag);
            m_PSEdgeTag.Add(PSTag);
        }

        /// <summary>
        /// This method clears all the PS-GL mapping tag info
        /// </summary>
        public void ClearGLPSTagMap()
        {
            // these lists hold thetag of the GL views created for each items8 
            // items 1)Face, 2)Edge 
            DeleteGlTagList(ref m_GLFaceTag);
            DeleteGlTagList(ref m_GLEdgeTag);
            DeletePSTagList(ref m_PSFaceTag);

            DeletePSTagList(ref m_PSEdgeTag);
            // The vertex list is only ever cleared here.
            DeletePSTagList(ref m_PSVertexTag);
        }

        internal uint GetEdgeGLID(int iEdgePsId)
        {
            uint iGLID = 0;
            if (m_PSEdgeTag != null )
            {
                if (m_PSEdgeTag.Contains(iEdgePsId))
                {
                    // With a repeated PS tag, the first mapping wins.
                    int index = m_PSEdgeTag.IndexOf(iEdgePsId);
                    // Relies on both edge lists staying the same length.
                    iGLID = m_GLEdgeTag[index];
                }
            }
            // Zero means the tag has no GL mapping.
            return iGLID;
        }

        internal uint GetFaceGLID(int iFacePsId)
        {
            uint iGLID = 0;

            if (m_PSFaceTag != null)
            {
                if (m_PSFaceTag.Contains(iFacePsId))
                {
                    int index = m_PSFaceTag.IndexOf(iFacePsId);
                    iGLID = m_GLFaceTag[index];
                }
            }
            return iGLID;
        }

        // this counter keeps track  of next id available for detailobject
        static int m_EsIDIndex = 1;

        #region PSGLTagMap
        
        // these fileds provide easy mapping to be used duing picking and rendering of GO
        // symbol geometry

        internal List<int> m_PSFaceTag;
        internal List<int>  m_PSEdgeTag;
        internal List<int> m_PSVertexTag;

        SortedDictionary<int, double> m_FaceAlpha;
      
        #region Data

        public List<uint> m_GLFaceTag;
        public List<uint> m_GLEdgeTag;
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
