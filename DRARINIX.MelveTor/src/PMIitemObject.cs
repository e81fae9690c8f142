using System;
using System.Xml;
using System.Windows.Forms;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Only one payload field below matters at a time. m_ESDataSubType decides which one the clone,
    /// move, delete and font code read, and the loading code fills no field that belongs to another
    /// subtype.
    /// </summary>
    public class PMIItemObject : DRARINIXDataObjects, INodeDataObject, IDataObject
    {
        /// <summary>
        /// Selects the live payload. SetPMIDetails writes it from the esDataSubType attribute while
        /// loading, and the DataSubType setter writes it otherwise. GetPMISubTypeAsString reads it
        /// to name the XML elements that the setters create.
        /// </summary>
        UnifiedInterop.ESDATASUBTYPE m_ESDataSubType;
        /// <summary>
        /// Note payload used for AnnotationNote only when the application's major format version is
        /// greater than the file's; in every other case AnnotationNote uses
        /// m_drarinixGenericPMIAnno. The same version test picks between the two in loading,
        /// cloning and deleting.
        /// </summary>
        ESCCEAttribNote m_drarinixAttribNote;
        /// <summary>
        /// Payload for the CSys subtype, serialized under a Co-OrdinateSystem element.
        /// </summary>
        ESCCECoOrdinateSystem m_drarinixCoOrdinateSystem;
        /// <summary>
        /// Payload shared by the Axis, Planes and Points subtypes, serialized under an
        /// AttribReference element.
        /// </summary>
        ESCCEAttribReference m_drarinixAttribReference;
        /// <summary>
        /// Annotation payload for AnnotationNote in the older format. Cloning also copies it for
        /// DRARINIX_DATASUBTYPE_OTHER, and DefineFontObjectInGLUtility takes the display font from
        /// its first text string.
        /// </summary>
        ESCCEGenericPMIAnnotation m_drarinixGenericPMIAnno;
        /// <summary>
        /// Dimension payload, serialized under an element named Dimension through
        /// GetPMISubTypeAsString.
        /// </summary>
        ESCCEGenericPMIDimension m_drarinixPMIDimension;
        /// <summary>
        /// Polyline payload for DimensionPolyline and AnnotationNotePolyline. CreatePMIPolyLineData
        /// serializes this field directly instead of taking it as an argument.
        /// </summary>
        ESCCEPMIPolylineData m_drarinixPMIPolyLineData;
        /// <summary>
        /// Datum payload shared by Datum and DatumTarget; its element is named after whichever of
        /// the two the current subtype is.
        /// </summary>
        ESCCEGenericPMIDatum m_drarinixPMIDatum;
        /// <summary>
        /// Roughness payload, serialized under an element named Roughness.
        /// </summary>
        ESCCEGenericPMIRoughness m_drarinixPMIRoughness;
        /// <summary>
        /// Backing field for CCEPMISTANDARD; the property also mirrors it into the
        /// esDataStandardType attribute when that attribute exists.
        /// </summary>
        UnifiedInterop.DRARINIX_PMI_STANDARD m_drarinixPmiStandard;
        /// <summary>
        /// Display font built on first use. GetDisplayFontHandle fills it, SetEsFontHandle replaces
        /// it, and DeleteNodeObjectData ends its display and clears it.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IEsFont m_cDispFontHandle;

        /// <summary>
        /// Default constructor for PMIItemObject Class
        /// </summary>
        public PMIItemObject()
        {
            // A freshly constructed item starts as unmodified; CloneDataObject later overwrites
            // this with the source item's flag.
            ISMODIFIED = false;

            // Assigned through the property, not the field. The setter writes the attribute only
            // when m_esDataNode and its esDataStandardType attribute already exist; otherwise only
            // the field changes here.
            CCEPMISTANDARD = UnifiedInterop.DRARINIX_PMI_STANDARD.ENUM_START;
        }

        /// <summary>
        /// Private accessor for the PMI standard. Reading returns the field. Writing stores the
        /// field and, if the esData node exists and already has an esDataStandardType attribute,
        /// overwrites that attribute with the enum's name. The setter does not create the
        /// attribute, which is why CreateESDataNode appends an empty one first.
        /// </summary>
        UnifiedInterop.DRARINIX_PMI_STANDARD CCEPMISTANDARD
        {
            get
            {
                return m_drarinixPmiStandard;
            }
            set
            {
                m_drarinixPmiStandard = value;
                if (m_esDataNode != null && m_esDataNode.Attributes["esDataStandardType"] != null)
                {
                    // Enum ToString yields the member name, so ENUM_START is stored as the text
                    // ENUM_START.
                    m_esDataNode.Attributes["esDataStandardType"].Value = value.ToString();
                }
            }
        }

        /// <summary>
        /// Create the esData node for the PMIItemObject        
        /// </summary>
        /// <returns>The XML node for the given child </returns>
        public XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue)
        {
            // Builds the esData element through the base class. The next statement indexes
            // m_esDataNode.Attributes["esDataType"] without a check, so it relies on this call
            // having stored a node with that attribute in m_esDataNode.
            base.CreateESDataNode(detailinfoDoc, nextvalue);
            // GetEsDataType returns Pmi for this class, so the attribute becomes Pmi whatever
            // value the base call put there.
            m_esDataNode.Attributes["esDataType"].Value = GetEsDataType().ToString();
            // An empty esDataStandardType attribute is appended so that later writes through
            // CCEPMISTANDARD have an attribute to update. Without it the setter would keep the
            // standard only in memory.
            XmlAttribute attrib = detailinfoDoc.CreateAttribute("esDataStandardType");
            m_esDataNode.Attributes.Append(attrib);

            // Returns the same node held in m_esDataNode. The caller attaches it to its parent, as
            // CloneDataObject does with AddesData.
            return m_esDataNode;
        }
       
        /// <summary>
        /// Serializes m_drarinixPMIPolyLineData, the field rather than an argument, into the given
        /// element. It writes a PMISubType attribute, a Points child with every point's
        /// coordinates, and a Lines child with each polyline's type and point indices.
        /// SetPMIPolyLineData and MovePMIReferenceEntities both store the field before calling, and
        /// any new caller has to do the same.
        /// </summary>
        unsafe private void CreatePMIPolyLineData(ref XmlNode GenericAnnotationPolyLine, XmlDocument detailinfoDoc)
        {
            
            // sub-type:
            XmlAttribute pmiPolySubType = detailinfoDoc.CreateAttribute("PMISubType");
            // GetPMISubTypeAsString gives AnnotationNotePolyline or DimensionPolyline only when
            // the current subtype is one of those two. The reader GetPMIESPolyLineData does not
            // look at this attribute.
            pmiPolySubType.Value = GetPMISubTypeAsString(m_drarinixPMIPolyLineData);
            GenericAnnotationPolyLine.Attributes.Append(pmiPolySubType);

            //Poly-dimension and Number of points
            XmlElement xeAnnoPolyPoints = detailinfoDoc.CreateElement("Points");
            // PolyDimension is the number of coordinates per point. It is written as Dimension so
            // the reader can size its buffer as points times dimension.
            int PolyDimension = m_drarinixPMIPolyLineData.PolyDimension;
            xeAnnoPolyPoints.SetAttribute("Dimension", PolyDimension.ToString());
            int NoOfPoints = m_drarinixPMIPolyLineData.NoOfPolyLinePoints;
            xeAnnoPolyPoints.SetAttribute("NoOfPoints", NoOfPoints.ToString());
            // Points are stored flat in PolyLinePoints, point after point: coordinate j of point i
            // sits at index i * PolyDimension + j. For example, with dimension 3 the Y value of
            // the third point (i = 2, j = 1) is entry 7.
            for (int i = 0; i < NoOfPoints; i++)
            {
                XmlElement xePoint = detailinfoDoc.CreateElement("Point");
                for (int j = 0; j < PolyDimension; j++)
                {
                    string attributeName = null;
                    // Coordinate positions 0, 1 and 2 are written as attributes X, Y and Z of one
                    // Point element.
                    switch (j)
                    {
                        case 0:
                            attributeName = "X";
                            break;

                        case 1:
                            attributeName = "Y";
                            break;

                        case 2:
                            attributeName = "Z";
                            break;
                    }
                    // Reads coordinate j of point i from the flat buffer, so PolyLinePoints must
                    // hold NoOfPolyLinePoints × PolyDimension values.
                    double PolyLineVal = m_drarinixPMIPolyLineData.PolyLinePoints[i * PolyDimension + j];
                    xePoint.SetAttribute(attributeName, PolyLineVal.ToString());
                }

                xeAnnoPolyPoints.AppendChild(xePoint);
            }
            GenericAnnotationPolyLine.AppendChild(xeAnnoPolyPoints);

            //Lines:
            XmlElement xeAnnoPolylines = detailinfoDoc.CreateElement("Lines");
            // The line count is written once as NoOfLines. The reader allocates one
            // ESCCEPMIPolyLine per counted line and then reads that many Line elements by
            // position.
            int NoOfLines = m_drarinixPMIPolyLineData.NoofPolylines;
            xeAnnoPolylines.SetAttribute("NoOfLines", NoOfLines.ToString());
            for (int i = 0; i < m_drarinixPMIPolyLineData.NoofPolylines; i++)
            {
                // IndividualPolyLinedata is indexed like an array and must hold at least
                // NoofPolylines entries.
                ESCCEPMIPolyLine polyLine = m_drarinixPMIPolyLineData.IndividualPolyLinedata[i];
                XmlElement xeLine = detailinfoDoc.CreateElement("Line");
                // The polyline type is written with the enum's ToString, which gives the member
                // name.
                xeLine.SetAttribute("Type",polyLine.PolylineType.ToString());

                // Each point index goes into the text of its own Index element.
                // GetPMIESPolyLineData reads them back with the path PointIndices/Index and takes
                // their number as PolylinePointsCount, so the stored count itself is not written.
                XmlElement xeIndices = detailinfoDoc.CreateElement("PointIndices");
                for (int j = 0; j < polyLine.PolylinePointsCount; j++)
                {
                    XmlElement xeIndex = detailinfoDoc.CreateElement("Index");
                    xeIndex.InnerText = polyLine.PolyLinePointIndices[j].ToString();
                    xeIndices.AppendChild(xeIndex);
                }
                xeLine.AppendChild(xeIndices);
                xeAnnoPolylines.AppendChild(xeLine);                
            }
            GenericAnnotationPolyLine.AppendChild(xeAnnoPolylines);

        }

        /*Function to get the units of the file*/
        public DRARINIX.EnSuiteUIUtility.CCEUNITS GetParentFileUnit()
        {
            // Returns the unit of the file item this PMI item hangs under in the tree. With no
            // tree nodes attached there is no parent to ask, so UNIT_M is returned as the default.
            if (TreeNodes == null || TreeNodes.Count == 0)
            {
                return DRARINIX.EnSuiteUIUtility.CCEUNITS.UNIT_M;
            }

            // assume that a PMI item must always have a file as parent; all attached nodes should have the same parent, so get the first parent and convert
            DRARINIX.EnSuiteUIUtility.CCEUNITS parentFileUnit = DRARINIX.EnSuiteUIUtility.CCEUNITS.UNIT_M;
            // Walks the attached tree nodes in order and takes the unit from the first one whose
            // parent is a FileItemNode with an OriginalDataObject. If none qualifies, the UNIT_M
            // default set just above is returned. Each element must be a DRARINIXTreeNode, because
            // the foreach casts to that type.
            foreach (DRARINIXTreeNode pmiItemNode in TreeNodes)
            {
                FileItemNode fileNode = pmiItemNode.Parent as FileItemNode;
                if (fileNode != null && fileNode.OriginalDataObject != null)
                {
                    parentFileUnit = fileNode.GetFileUnit();
                    break;
                }
            }
            return parentFileUnit;
        }


        /*Clone the PMIItemObject to handle copy and paste commands*/
        public DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
        {
            // Copying starts from the target file. Its esData object supplies both the XML
            // document the copy's node is created in and the next free ID.
            EsDataObject parentEsDataObject = ParentFileNode.GetEsDataObject();
            XmlDocument detailinfoDoc = parentEsDataObject.GetDetailInfoXMLDocument();
            PMIItemObject newPmiItemObject = new PMIItemObject();
            // GetNextID's result is converted to int and passed to CreateESDataNode as the new
            // node's number.
            int nextvalue = Convert.ToInt32(parentEsDataObject.GetNextID());
            // This must run before ClonePMIStructures, because every setter that method calls
            // takes the XML document from the copy's m_esDataNode and appends its payload element
            // there.
            XmlNode esDataNode = newPmiItemObject.CreateESDataNode(detailinfoDoc, nextvalue);
            
            // Attaches the copy's esData node to the target file's data, so the copied item
            // becomes part of that file's XML.
            parentEsDataObject.AddesData(esDataNode);

            // Must set this again as CreateESDataNode() just wrote a default value
            newPmiItemObject.DataSubType = m_ESDataSubType;

            // Runs after DataSubType is set on the copy, because the copy's setters name the
            // payload element through GetPMISubTypeAsString, which reads the copy's own subtype.
            ClonePMIStructures(newPmiItemObject);

            // ISMODIFIED is copied after the payload, so the copy reports the same modified state
            // as the source.
            newPmiItemObject.ISMODIFIED = this.ISMODIFIED;
            // Copies the FolderName attribute value. The source's node and the copy's node must
            // both carry that attribute, since it is indexed without a check.
            newPmiItemObject.m_esDataNode.Attributes["FolderName"].Value = m_esDataNode.Attributes["FolderName"].Value;
           
            // Written through the property, so the value also lands in the esDataStandardType
            // attribute that CreateESDataNode appended to the copy.
            newPmiItemObject.CCEPMISTANDARD = this.CCEPMISTANDARD;

            // Metadata properties are copied last, once the copy's node and payload exist.
            this.CopyMetaDataPropertiesTo(newPmiItemObject);
            return newPmiItemObject;
        }

        /* Clone the pmi structures to handle copy and paste commands*/
        private void ClonePMIStructures(PMIItemObject newPmiItemObject)
        {
            // The source's parent unit is used both to undo and to redo the scaling. It is also
            // passed to the copy's setters, so the copy is scaled with the source's unit rather
            // than with a unit looked up from the target file.
            DRARINIX.EnSuiteUIUtility.CCEUNITS parentFileUnit = this.GetParentFileUnit();
            // Each case below transforms the source payload with an identity matrix and the factor
            // 1 / fUnitFactor, then hands it to a setter that applies fUnitFactor again; the two
            // factors multiply to 1. For example, with a factor of 1000 the argument here is 0.001
            // and the setter uses 1000.
            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(parentFileUnit);

            // Subtypes without a case, such as Not_Defined, copy no payload. The copy then has
            // only its esData node, subtype, modified flag, folder, standard and metadata.
            switch (GetEsDataSubtype())
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote:
                    // The file's major format version is compared with the application's. This is
                    // the same test SetEsDataXMLNode uses to decide which payload a note was
                    // loaded into.
                    int majVersion = Convert.ToInt32(GetES3DMajorFormatVersion());

                    if (DRARINIX.EnSuiteUIUtility.GeneralUtility.m_MajorFormatVersion > majVersion)
                    {
                        ESCCEAttribNote eDrarinixAttribNote = GetPMIESAnnotationNoteData();
                        // The note is transformed and converted to its interop form.
                        // SetPMIAnnotationNoteData only stores it in the field; it appends no XML
                        // child and applies no unit factor.
                        UnifiedInterop.DRARINIXAttribNote drarinixAttribNote = eDrarinixAttribNote.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
                        
                        // set back clone data to the new PMIitemObject
                        newPmiItemObject.SetPMIAnnotationNoteData(drarinixAttribNote);
                    }
                    else
                    {
                        // Older-format notes copy the generic annotation. The setter rescales it
                        // and appends an element named after the copy's subtype.
                        ESCCEGenericPMIAnnotation ESPMIAnno = GetPMIESAnnotationData();
                        ESCCEGenericPMIAnnotation ESDrarinixGenericPMIAnno = ESPMIAnno.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor);
                        UnifiedInterop.DRARINIXGenericPMIAnnotation drarinixGenericPMIAnno = ESDrarinixGenericPMIAnno.Clone2();
                        
                        //set back the cloned data into the newPMIItemObject.
                        newPmiItemObject.SetPMIAnnotationData(drarinixGenericPMIAnno, parentFileUnit);
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Roughness:
                    ESCCEGenericPMIRoughness ESDrarinixGenericPMIRoughness = GetPMIESRoughnessData();
                    // Roughness goes through the same transform, Clone2 and setter sequence, and
                    // the setter appends a Roughness element to the copy's node.
                    UnifiedInterop.DRARINIXGenericPMIRoughness drarinixGenericPMIRoughness = ESDrarinixGenericPMIRoughness.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
                    newPmiItemObject.SetPMIRoughnessData(drarinixGenericPMIRoughness, parentFileUnit);

                    break;

                // Datum and DatumTarget share the datum payload. The setter names the new element
                // after whichever of the two the copy's subtype is.
                case UnifiedInterop.ESDATASUBTYPE.Datum:
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    ESCCEGenericPMIDatum ESDrarinixGenericPMIDatum = GetPMIESDatumData();
                    UnifiedInterop.DRARINIXGenericPMIDatum drarinixGenericPMIDatum = ESDrarinixGenericPMIDatum.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
                    
                    newPmiItemObject.SetPMIDatumData2(drarinixGenericPMIDatum, parentFileUnit);
                    break;

                // DRARINIX_DATASUBTYPE_OTHER is copied through the generic annotation payload, the
                // same way as older-format notes.
                case UnifiedInterop.ESDATASUBTYPE.DRARINIX_DATASUBTYPE_OTHER:
                    ESCCEGenericPMIAnnotation ESDrarinixGenericPMIAnnotation = GetPMIESAnnotationData();
                    UnifiedInterop.DRARINIXGenericPMIAnnotation drarinixGenericPMIAnnotation = ESDrarinixGenericPMIAnnotation.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
        
                    newPmiItemObject.SetPMIAnnotationData(drarinixGenericPMIAnnotation, parentFileUnit);
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                    ESCCEGenericPMIDimension ESDrarinixGenericPMIDimension = GetPMIESDimensionData();
                    UnifiedInterop.DRARINIXGenericPMIDimension drarinixGenericPMIDimension = ESDrarinixGenericPMIDimension.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
                    
                    newPmiItemObject.SetPMIDimensionData(drarinixGenericPMIDimension, parentFileUnit);
                    break;

                // Both polyline subtypes share the polyline payload, and the setter writes it
                // under a fixed Polyline element.
                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                    ESCCEPMIPolylineData ESDrarinixGenericPMIPolyLineData = GetPMIESPolyLineData();
                    UnifiedInterop.CCEPMIPolylineData drarinixGenericPMIPolyLineData = ESDrarinixGenericPMIPolyLineData.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
                    
                    newPmiItemObject.SetPMIPolyLineData(drarinixGenericPMIPolyLineData, parentFileUnit);
                    break;

                // Coordinate systems are rescaled, then written under Co-OrdinateSystem by the
                // setter.
                case UnifiedInterop.ESDATASUBTYPE.CSys:
                    ESCCECoOrdinateSystem ESDrarinixGenericPMICoordinateSys = GetPMIESCoordinateSystemData();
                    UnifiedInterop.DRARINIXCoOrdinateSystem drarinixGenericPMICoordinateSys = ESDrarinixGenericPMICoordinateSys.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
                    
                    newPmiItemObject.SetPMICoordinateSystemData(drarinixGenericPMICoordinateSys, parentFileUnit);
                    break;

                // Planes, Points and Axis share the reference payload, which the setter writes
                // under AttribReference.
                case UnifiedInterop.ESDATASUBTYPE.Planes:
                case UnifiedInterop.ESDATASUBTYPE.Points:
                case UnifiedInterop.ESDATASUBTYPE.Axis:
                    ESCCEAttribReference eSDrarinixGenericPMIAttribRef = GetPMIESAttribReferenceData();
                    UnifiedInterop.DRARINIXAttribReference drarinixGenericPMIAttribRef = eSDrarinixGenericPMIAttribRef.GetTransformed(GetUnitTransMatrix(), 1.0 / fUnitFactor).Clone2();
                    
                    newPmiItemObject.SetPMIAttribReferenceData(drarinixGenericPMIAttribRef, parentFileUnit);         
                    break;
            }
        }

        /// <summary>
        /// Set the PMIItemObject Data XML node
        /// </summary>        
        public void SetEsDataXMLNode(XmlNode esdatanode)
        {
            // The base class takes the passed node. Everything below reads m_esDataNode, so this
            // relies on that call storing the node there.
            base.SetEsDataXMLNode(esdatanode);
            // Read before branching, because AnnotationNote items are stored in one of two layouts
            // depending on whether the application's major format version is newer than the
            // file's.
            int majVersion = Convert.ToInt32(GetES3DMajorFormatVersion());
            // Sets m_ESDataSubType from the esDataSubType attribute. It has to run before
            // GetEsDataSubtype is consulted below; otherwise the previous or fallback subtype
            // would choose the child element.
            SetPMIDetails();
            // Newer-version notes are read from an AttribNote child into m_drarinixAttribNote.
            // Every other case, including older-version notes, goes through the switch.
            if (GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.AnnotationNote && DRARINIX.EnSuiteUIUtility.GeneralUtility.m_MajorFormatVersion > majVersion)
            {
                XmlNode pmiAnnotationNoteNode = m_esDataNode.SelectSingleNode("AttribNote");

                if (pmiAnnotationNoteNode != null)
                {
                    this.m_drarinixAttribNote = GetAttribNote(pmiAnnotationNoteNode);
                }
            }
            else
            {
                // Each case looks up the child element that the matching setter writes and parses
                // it into the payload field. When the child is missing, the field is left as it
                // was. Subtypes without a case, such as Not_Defined, load no payload.
                switch (GetEsDataSubtype())
                {
                    case UnifiedInterop.ESDATASUBTYPE.AnnotationNote:
                        XmlNode pmiAnnotationNode = m_esDataNode.SelectSingleNode("AnnotationNote");

                        if (pmiAnnotationNode != null)
                        {
                            this.m_drarinixGenericPMIAnno = GetGenericPMIAnnotationData(pmiAnnotationNode);
                        }
                        break;

                    case UnifiedInterop.ESDATASUBTYPE.Roughness:
                        XmlNode pmiRoughnessNode = m_esDataNode.SelectSingleNode("Roughness");

                        if (pmiRoughnessNode != null)
                        {
                            this.m_drarinixPMIRoughness = GetGenericPMIRoughness(pmiRoughnessNode);
                        }
                        break;

                    // DatumTarget and Datum both fill m_drarinixPMIDatum, each from an element
                    // named after its own subtype. That matches the name SetPMIDatumData gives the
                    // element through GetPMISubTypeAsString.
                    case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                        XmlNode drarinixGenericDatumTargetNode = m_esDataNode.SelectSingleNode("DatumTarget");

                        if (drarinixGenericDatumTargetNode != null)
                        {
                            this.m_drarinixPMIDatum = GetGenericPMIDatum(drarinixGenericDatumTargetNode);
                        }
                        break;

                    case UnifiedInterop.ESDATASUBTYPE.Datum:
                        XmlNode drarinixGenericDatumNode = m_esDataNode.SelectSingleNode("Datum");

                        if (drarinixGenericDatumNode != null)
                        {
                            this.m_drarinixPMIDatum = GetGenericPMIDatum(drarinixGenericDatumNode);
                        }
                        break;

                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                        XmlNode drarinixGenericDimensionNode = m_esDataNode.SelectSingleNode("Dimension");

                        if (drarinixGenericDimensionNode != null)
                        {
                            this.m_drarinixPMIDimension = GetGenericPMIDimensionData(drarinixGenericDimensionNode);
                        }
                        break;

                    case UnifiedInterop.ESDATASUBTYPE.CSys:
                        // Element names here must stay in step with the writers. Co-OrdinateSystem
                        // and AttribReference are fixed strings in the setters, while Roughness,
                        // Datum, DatumTarget, Dimension and AnnotationNote come from
                        // GetPMISubTypeAsString.
                        XmlNode pmiCoordinateSysNode = m_esDataNode.SelectSingleNode("Co-OrdinateSystem");

                        if (pmiCoordinateSysNode != null)
                        {
                            this.m_drarinixCoOrdinateSystem = GetCoordinateSystemData(pmiCoordinateSysNode);
                        }
                        break;

                    case UnifiedInterop.ESDATASUBTYPE.Axis:
                    case UnifiedInterop.ESDATASUBTYPE.Planes:
                    case UnifiedInterop.ESDATASUBTYPE.Points:
                        XmlNode pmiAttribReferenceNode = m_esDataNode.SelectSingleNode("AttribReference");

                        if (pmiAttribReferenceNode != null)
                        {
                            this.m_drarinixAttribReference = GetAttribReferenceData(pmiAttribReferenceNode);
                        }
                        break;

                    case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                    case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                        // The polyline case hands the Polyline child straight to the parser. The
                        // parser reads its Points and Lines children and builds the point and
                        // index buffers in unmanaged memory.
                        m_drarinixPMIPolyLineData = GetPMIESPolyLineData(m_esDataNode.SelectSingleNode("Polyline"));
                        break;
                }
            }
        }

        double[] GetAttributeNode(UnifiedInterop.DatumParameter datumDetails, XmlNode detailsNode)
        {
            // Reads a three-part vector from the node's attributes by position, not by name: the
            // first, second and third attributes become entries 0, 1 and 2. A node with any
            // attribute count other than three yields null.
            XmlAttributeCollection attribColl = detailsNode.Attributes;

            if (attribColl.Count == 3)
            {
                XmlAttribute attribX = attribColl[0];
                XmlAttribute attribY = attribColl[1];
                XmlAttribute attribZ = attribColl[2];

                // The three recognised parameters all produce the same kind of three-value array.
                // Any other DatumParameter falls through to the null result. For attributes
                // holding 1, 2 and 3, the result is {1, 2, 3}.
                switch (datumDetails)
                {
                    case UnifiedInterop.DatumParameter.DATUM_BOXLEN:
                        double[] datumBox = new double[3];
                        datumBox[0] = Convert.ToDouble(attribX.Value);
                        datumBox[1] = Convert.ToDouble(attribY.Value);
                        datumBox[2] = Convert.ToDouble(attribZ.Value);
                        return datumBox;

                    case UnifiedInterop.DatumParameter.DATUM_TEXTBOXCENTRE:
                        double[] datumCentre = new double[3];
                        datumCentre[0] = Convert.ToDouble(attribX.Value);
                        datumCentre[1] = Convert.ToDouble(attribY.Value);
                        datumCentre[2] = Convert.ToDouble(attribZ.Value);
                        return datumCentre;

                    case UnifiedInterop.DatumParameter.DATUM_ORIGIN:
                        double[] datumOrigin = new double[3];
                        datumOrigin[0] = Convert.ToDouble(attribX.Value);
                        datumOrigin[1] = Convert.ToDouble(attribY.Value);
                        datumOrigin[2] = Convert.ToDouble(attribZ.Value);
                        return datumOrigin;
                }
            }
            return null;
        }

        private void SetPMIDetails()
        {
            // Without an esData node nothing changes, and the subtype keeps whatever value it
            // held.
            if (m_esDataNode != null)
            {
                // AnnotationNote is the fallback. It stays in place when the esDataSubType
                // attribute is missing or its text matches none of the cases below.
                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.AnnotationNote;
                XmlAttributeCollection esDataAttrColl = m_esDataNode.Attributes;
                // Scans every attribute instead of indexing by name. XML forbids duplicate
                // attribute names, so at most one match is found.
                for (int i = 0; i < esDataAttrColl.Count; i++)
                {
                    if (string.Compare(esDataAttrColl[i].Name, "esDataSubType") == 0)
                    {
                        string esDataSubType = esDataAttrColl[i].Value;
                        // The case labels equal the ESDATASUBTYPE member names that the
                        // DataSubType setter writes with ToString, so those subtypes survive a
                        // write and a read. DRARINIX_DATASUBTYPE_OTHER has no label here and reads
                        // back as AnnotationNote.
                        switch (esDataSubType)
                        {
                            case "AnnotationNote":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.AnnotationNote;
                                break;

                            case "Datum":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.Datum;
                                break;

                            case "DatumTarget":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.DatumTarget;
                                break;

                            case "Roughness":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.Roughness;
                                break;

                            case "Dimension":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.Dimension;
                                break;

                            case "CSys":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.CSys;
                                break;

                            case "Axis":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.Axis;
                                break;

                            case "Planes":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.Planes;
                                break;

                            case "Points":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.Points;
                                break;

                            case "AnnotationNotePolyline":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline;
                                break;

                            case "DimensionPolyline":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.DimensionPolyline;
                                break;

                            case "Not_Defined":
                                m_ESDataSubType = UnifiedInterop.ESDATASUBTYPE.Not_Defined;
                                break;
                        }
                    }
                }
            }
        }

        public void SetEsDataSubtype(UnifiedInterop.ESDATASUBTYPE esDataType)
        {
            // Delegates to DataSubType, so the attribute on the esData node is updated together
            // with the field.
            DataSubType = esDataType;
        }

        /// <summary>
        /// Write-only property; the value is read back through GetEsDataSubtype. Writing it changes
        /// which payload field the rest of the class uses and which element names
        /// GetPMISubTypeAsString produces.
        /// </summary>
        public UnifiedInterop.ESDATASUBTYPE DataSubType
        {
            set
            {
                m_ESDataSubType = value;
                // The attribute is only overwritten when it already exists on the node; this
                // setter does not create it. On a node without that attribute, the subtype is kept
                // only in memory.
                if (m_esDataNode != null && m_esDataNode.Attributes["esDataSubType"] != null)
                {
                    m_esDataNode.Attributes["esDataSubType"].Value = value.ToString();
                }
            }
        }

        private double[,] GetUnitTransMatrix()
        {
            // Builds a fresh 4×4 identity matrix, with ones where row equals column and zeros
            // elsewhere. GetTransformed calls that receive it therefore change values only through
            // their separate scale argument.
            double[,] transMatrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    if (i == j)
                        transMatrix[i, j] = 1;
                    else
                        transMatrix[i, j] = 0;
                }
            return transMatrix;
        }

        internal void SetPMIRoughnessData(UnifiedInterop.DRARINIXGenericPMIRoughness drarinixGenericRoughness)
        {
            DRARINIX.EnSuiteUIUtility.CCEUNITS tmpCAdUnit = GetParentFileUnit();
            SetPMIRoughnessData(drarinixGenericRoughness, tmpCAdUnit);
        }

        unsafe private void SetPMIRoughnessData(UnifiedInterop.DRARINIXGenericPMIRoughness drarinixGenericRoughness, DRARINIX.EnSuiteUIUtility.CCEUNITS ParentFileUnit)
        {
            // Builds the ES roughness from the interop structure's fields, passed in the
            // constructor's order.
            m_drarinixPMIRoughness = new ESCCEGenericPMIRoughness(drarinixGenericRoughness.CCEPMI_PMIType, drarinixGenericRoughness.CCEPMI_Associated_EntityType, drarinixGenericRoughness.CCEPMI_Associated_EntityID, drarinixGenericRoughness.CCEPMI_IsRoughnessInverted, drarinixGenericRoughness.CCEPMI_IsViewNormal, drarinixGenericRoughness.CCEPMI_ViewPlane, drarinixGenericRoughness.CCEPMI_Roughness_AnchorPosition, drarinixGenericRoughness.CCEPMI_Roughness_AnchorPoint, drarinixGenericRoughness.CCEPMI_Roughness_Direction, drarinixGenericRoughness.CCEPMI_Roughness_Symbol, drarinixGenericRoughness.CCEPMI_Roughness_Text_MaxLimit, drarinixGenericRoughness.CCEPMI_Roughness_Text_MinLimit, drarinixGenericRoughness.CCEPMI_Roughness_Text_MachiningAllowance, drarinixGenericRoughness.CCEPMI_Roughness_Text_Treatment, drarinixGenericRoughness.CCEPMI_Roughness_SurfaceLaySymbol, drarinixGenericRoughness.CCEPMI_Roughness_SurfaceLay_TextUserDefined, drarinixGenericRoughness.CCEPMI_Roughness_Text_Other, drarinixGenericRoughness.CCEPMI_Roughness_Text_FirstCutoff, drarinixGenericRoughness.CCEPMI_Roughness_Text_SecondCutoff, drarinixGenericRoughness.CCEPMI_Roughness_Text_Roughness, drarinixGenericRoughness.CCEPMI_LeaderPosition, drarinixGenericRoughness.CCEPMI_NoLeader, drarinixGenericRoughness.CCEPMI_Leader, drarinixGenericRoughness.CCEPMI_NoTail, drarinixGenericRoughness.CCEPMI_Tail);

            // The parent file's unit factor is applied with an identity matrix, so only scaling
            // takes place, and the scaled result replaces the field.
            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(ParentFileUnit);
            m_drarinixPMIRoughness = m_drarinixPMIRoughness.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            // m_esDataNode must already exist. Its owner document is used to create the new child
            // so that the child can be appended to it.
            XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
            // The element name comes from GetPMISubTypeAsString, which gives Roughness only when
            // the current subtype is Roughness, so DataSubType has to be set first.
            XmlNode RoughnessNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(m_drarinixPMIRoughness), null);
            this.CreateGenericPMIRoughnessNode(m_drarinixPMIRoughness, ref RoughnessNode, AttribInfoDoc);
            // Appends rather than replaces. A second call adds another Roughness element, and
            // SelectSingleNode in the loading and move code then sees only the first.
            m_esDataNode.AppendChild(RoughnessNode);
        }

        unsafe public void SetPMIDatumData(UnifiedInterop.DRARINIXGenericPMIDatum drarinixGenericPMIDatum)
        {
            // Same body as the private SetPMIDatumData2, except that the unit is looked up here
            // with GetParentFileUnit.
            m_drarinixPMIDatum = new ESCCEGenericPMIDatum(drarinixGenericPMIDatum.DatumGeneric, drarinixGenericPMIDatum.CCEPMI_NoTextLineCollection_Lower, drarinixGenericPMIDatum.CCEPMI_TextLineCollection_Lower, drarinixGenericPMIDatum.DRARINIX_LeaderPosition);
            
            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(GetParentFileUnit());
            m_drarinixPMIDatum = m_drarinixPMIDatum.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
            // Named Datum or DatumTarget according to the current subtype, which is also the name
            // SetEsDataXMLNode searches for.
            XmlNode GenericDatumNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(m_drarinixPMIDatum), null);
            this.CreateGenericPMIDatumNode(m_drarinixPMIDatum, ref GenericDatumNode, AttribInfoDoc);
            m_esDataNode.AppendChild(GenericDatumNode);
        }
        /// <summary>
        /// Public entry that resolves the parent file's unit and forwards to the private overload.
        /// ClonePMIStructures calls the overload directly with the source's unit.
        /// </summary>
        public void SetPMIDatumData2(UnifiedInterop.DRARINIXGenericPMIDatum drarinixGenericPMIDatum)
        {
            DRARINIX.EnSuiteUIUtility.CCEUNITS tmpCAdUnit = GetParentFileUnit();
            SetPMIDatumData2(drarinixGenericPMIDatum, tmpCAdUnit);
        }
        unsafe private void SetPMIDatumData2(UnifiedInterop.DRARINIXGenericPMIDatum drarinixGenericPMIDatum, DRARINIX.EnSuiteUIUtility.CCEUNITS ParentFileUnit)
        {
            // Wraps the datum's generic annotation, its lower text lines and its leader positions
            // into the ES datum.
            m_drarinixPMIDatum = new ESCCEGenericPMIDatum(drarinixGenericPMIDatum.DatumGeneric, drarinixGenericPMIDatum.CCEPMI_NoTextLineCollection_Lower, drarinixGenericPMIDatum.CCEPMI_TextLineCollection_Lower, drarinixGenericPMIDatum.DRARINIX_LeaderPosition);

            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(ParentFileUnit);
            m_drarinixPMIDatum = m_drarinixPMIDatum.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
            XmlNode GenericDatumNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(m_drarinixPMIDatum), null);
            this.CreateGenericPMIDatumNode(m_drarinixPMIDatum, ref GenericDatumNode, AttribInfoDoc);
            m_esDataNode.AppendChild(GenericDatumNode);
        }

        internal void SetPMIDimensionData(UnifiedInterop.DRARINIXGenericPMIDimension drarinixPMIDimension)
        {
            // Resolves the parent file's unit and forwards. The private overload does the scaling
            // and the XML work.
            DRARINIX.EnSuiteUIUtility.CCEUNITS tmpCAdUnit = GetParentFileUnit();
            SetPMIDimensionData(drarinixPMIDimension, tmpCAdUnit);
        }

        private void SetPMIDimensionData(UnifiedInterop.DRARINIXGenericPMIDimension drarinixPMIDimension, DRARINIX.EnSuiteUIUtility.CCEUNITS ParentFileUnit)
        {
            // Builds the ES dimension from the interop structure's ID, type, view plane flag,
            // plane and nested dimension info.
            m_drarinixPMIDimension = new ESCCEGenericPMIDimension(drarinixPMIDimension.DimensionID, drarinixPMIDimension.PMIType, drarinixPMIDimension.DimensionType, drarinixPMIDimension.IsViewNormal, drarinixPMIDimension.DimensionPlane, drarinixPMIDimension.DimensionInfo);

            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(ParentFileUnit);
            // Scaled by the parent file's unit factor through the identity matrix before it is
            // stored and serialized.
            m_drarinixPMIDimension = m_drarinixPMIDimension.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
            // Named Dimension when the subtype is Dimension. The writer then adds the ID, subtype,
            // view plane and dimension info beneath it.
            XmlNode GenericDimensionNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(m_drarinixPMIDimension), null);
            this.CreateGenericPMIDimensionNode(m_drarinixPMIDimension, ref GenericDimensionNode, AttribInfoDoc);
            m_esDataNode.AppendChild(GenericDimensionNode);
        }

        /// <summary>
        /// set the annotation and note data to the DRARINIX node
        /// </summary>
        public void SetPMIAnnotationData(UnifiedInterop.DRARINIXGenericPMIAnnotation drarinixGenericPMI)
        {
            // Resolves the parent file's unit, which is UNIT_M when no tree node is attached.
            DRARINIX.EnSuiteUIUtility.CCEUNITS tmpCAdUnit = GetParentFileUnit();
            SetPMIAnnotationData(drarinixGenericPMI, tmpCAdUnit);
        }
         unsafe private void SetPMIAnnotationData(UnifiedInterop.DRARINIXGenericPMIAnnotation drarinixGenericPMI, DRARINIX.EnSuiteUIUtility.CCEUNITS ParentFileUnit)
        {
            // Copies the type, association, text collections, view plane, leaders and tails of the
            // interop annotation into the ES form.
            m_drarinixGenericPMIAnno = new ESCCEGenericPMIAnnotation(drarinixGenericPMI.CCEPMI_PMIType, drarinixGenericPMI.CCEPMI_Associated_EntityType, drarinixGenericPMI.CCEPMI_Associated_EntityID, drarinixGenericPMI.CCEPMI_NoTextLineCollection, drarinixGenericPMI.CCEPMI_TextLineCollection, drarinixGenericPMI.CCEPMI_ViewPlane, drarinixGenericPMI.CCEPMI_IsViewNormal, drarinixGenericPMI.CCEPMI_LeaderPosition, drarinixGenericPMI.CCEPMI_NoLeader, drarinixGenericPMI.CCEPMI_Leader, drarinixGenericPMI.CCEPMI_NoTail, drarinixGenericPMI.CCEPMI_Tail);
            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(ParentFileUnit);
            // The stored annotation is the scaled one, so the field and the XML child hold the
            // same values.
            m_drarinixGenericPMIAnno = m_drarinixGenericPMIAnno.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
            // Named after the current subtype through GetPMISubTypeAsString: AnnotationNote, Datum
            // or DatumTarget.
            XmlNode GenericNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(m_drarinixGenericPMIAnno), null);
            this.CreateGenericPMIAnnotationNode(m_drarinixGenericPMIAnno, ref GenericNode, AttribInfoDoc);
            m_esDataNode.AppendChild(GenericNode);
        }

        /// <summary>
        /// set the PMI poly line data to the CAD node.
        /// This is a common node for PMI annotation, PMI dimension
        /// </summary>
        public void SetPMIPolyLineData(UnifiedInterop.CCEPMIPolylineData drarinixPolyData)
        {
            // Resolves the parent file's unit before forwarding to the private overload.
            DRARINIX.EnSuiteUIUtility.CCEUNITS tmpCAdUnit = GetParentFileUnit();
            SetPMIPolyLineData(drarinixPolyData, tmpCAdUnit);
        }
        unsafe private void SetPMIPolyLineData(UnifiedInterop.CCEPMIPolylineData drarinixPolyData, DRARINIX.EnSuiteUIUtility.CCEUNITS ParentFileUnit)
        {
            // Wraps the dimension, point count, flat point buffer, line count and per-line data
            // into the ES polyline.
            m_drarinixPMIPolyLineData = new ESCCEPMIPolylineData(drarinixPolyData.PolyDimension, drarinixPolyData.NoOfPolyLinePoints, drarinixPolyData.PolyLinePoints, drarinixPolyData.NoofPolylines, drarinixPolyData.IndividualPolyLinedata);

            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(ParentFileUnit);
            m_drarinixPMIPolyLineData = m_drarinixPMIPolyLineData.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
            // The element name is fixed to Polyline, matching the lookups in SetEsDataXMLNode and
            // MovePMIReferenceEntities.
            XmlNode GenericNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, "Polyline", null);
            // CreatePMIPolyLineData serializes the field assigned just above, so the field has to
            // be stored before this call.
            this.CreatePMIPolyLineData(ref GenericNode, AttribInfoDoc);
            m_esDataNode.AppendChild(GenericNode);
        }

        /// <summary>
        /// set annotation note data to the PMI node
        /// </summary>
        public void SetPMIAnnotationNoteData(UnifiedInterop.DRARINIXAttribNote drarinixAttribNote)
        {
            // Stores the note in memory only. Unlike the other setters, it applies no unit factor
            // and appends no XML child.
            m_drarinixAttribNote = new ESCCEAttribNote(drarinixAttribNote.BasicAttrib, drarinixAttribNote.DisplayAttrib, drarinixAttribNote.Standard, drarinixAttribNote.TextBox, drarinixAttribNote.Url, drarinixAttribNote.Balloon, drarinixAttribNote.BalloonRadius, drarinixAttribNote.TextAngled, drarinixAttribNote.TextAngle, drarinixAttribNote.NoteText);
        }

        /// <summary>
        /// set coordinate system data
        /// </summary>
        public void SetPMICoordinateSystemData(UnifiedInterop.DRARINIXCoOrdinateSystem drarinixCoordSysData)
        {
            // Resolves the parent file's unit before forwarding to the private overload.
            DRARINIX.EnSuiteUIUtility.CCEUNITS tmpCAdUnit = GetParentFileUnit();
            SetPMICoordinateSystemData(drarinixCoordSysData, tmpCAdUnit);
        }

        private void SetPMICoordinateSystemData(UnifiedInterop.DRARINIXCoOrdinateSystem drarinixCoordSysData, DRARINIX.EnSuiteUIUtility.CCEUNITS ParentFileUnit)
        {
            // Holds the user label and the coordinate-system value array.
            m_drarinixCoOrdinateSystem = new ESCCECoOrdinateSystem(drarinixCoordSysData.UserLabel, drarinixCoordSysData.CoordSys);

            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(ParentFileUnit);
            m_drarinixCoOrdinateSystem = m_drarinixCoOrdinateSystem.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            // This is the only setter that checks for a missing esData node. The scaled structure
            // is still stored, and only the XML child is skipped.
            if (m_esDataNode != null)
            {
                XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
                XmlNode CoordinateSystemNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, "Co-OrdinateSystem", null);
                this.CreateCoOrdinateSystemNode(m_drarinixCoOrdinateSystem, ref CoordinateSystemNode, AttribInfoDoc);
                m_esDataNode.AppendChild(CoordinateSystemNode);
            }
        }

        /// <summary>
        /// To set the attribute reference data node
        /// </summary>        
        public void SetPMIAttribReferenceData(UnifiedInterop.DRARINIXAttribReference drarinixAttribReference)
        {
            // Resolves the parent file's unit, then forwards to the overload that scales and
            // serializes.
            DRARINIX.EnSuiteUIUtility.CCEUNITS tmpCAdUnit = GetParentFileUnit();
            SetPMIAttribReferenceData(drarinixAttribReference, tmpCAdUnit);
        }
        private void SetPMIAttribReferenceData(UnifiedInterop.DRARINIXAttribReference drarinixAttribReference, DRARINIX.EnSuiteUIUtility.CCEUNITS ParentFileUnit)
        {
            // Keeps the user label, CAD type and polyline data of the reference.
            m_drarinixAttribReference = new ESCCEAttribReference(drarinixAttribReference.UserLabel, drarinixAttribReference.CADType, drarinixAttribReference.PolyData);
            double fUnitFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(ParentFileUnit);
            m_drarinixAttribReference = m_drarinixAttribReference.GetTransformed(GetUnitTransMatrix(), fUnitFactor);
            XmlDocument AttribInfoDoc = m_esDataNode.OwnerDocument;
            // Uses the fixed element name AttribReference, the same name the loader and the move
            // code look for.
            XmlNode AttribRefNode = AttribInfoDoc.CreateNode(XmlNodeType.Element, "AttribReference", null);
            this.CreateAttribReferenceNode(m_drarinixAttribReference, ref AttribRefNode, AttribInfoDoc);
            m_esDataNode.AppendChild(AttribRefNode);
        }

        /// <summary>
        /// To get the PMI Dimension data from the CAD node.
        /// </summary>
        /// <returns>The PMI dimension structure is returned.</returns>
        public UnifiedInterop.DRARINIXGenericPMIDimension GetPMIDimensionData()
        {
            // Returns the interop form, through Clone2, of the stored dimension;
            // GetPMIESDimensionData returns the ES form through Clone. Both read the field as it
            // is, whatever the current subtype.
            return m_drarinixPMIDimension.Clone2();
        }
        public ESCCEGenericPMIDimension GetPMIESDimensionData()
        {
            return m_drarinixPMIDimension.Clone();
        }

        /// <summary>
        /// To get the PMI Roughness data from the CAD node.
        /// </summary>
        /// <returns>The PMI roughness structure is returned.</returns>
        internal UnifiedInterop.DRARINIXGenericPMIRoughness GetPMIRoughnessData()
        {
            return this.m_drarinixPMIRoughness.Clone2();
        }
        internal ESCCEGenericPMIRoughness GetPMIESRoughnessData()
        {
            // ClonePMIStructures uses this ES form so it can transform the data before converting
            // it with Clone2.
            return this.m_drarinixPMIRoughness.Clone();
        }

        /// <summary>
        /// To get the PMI datum data from the CAD node
        /// </summary>
        /// <returns>The PMI datum data is returned</returns>
        public UnifiedInterop.DRARINIXGenericPMIDatum GetPMIDatumData()
        {
            // Interop form of the datum shared by Datum and DatumTarget.
            return this.m_drarinixPMIDatum.Clone2();
        }

        public ESCCEGenericPMIDatum GetPMIESDatumData()
        {
            return this.m_drarinixPMIDatum.Clone();
        }

        /// <summary>
        /// To get the PMI annotation data from the CAD node
        /// </summary>
        /// <returns>The PMI data is returned</returns>
        public UnifiedInterop.DRARINIXGenericPMIAnnotation GetPMIAnnotationData()
        {
            // Interop form of the generic annotation, which is filled for older-format notes and
            // for copies of DRARINIX_DATASUBTYPE_OTHER items.
            return this.m_drarinixGenericPMIAnno.Clone2();
        }

        public ESCCEGenericPMIAnnotation GetPMIESAnnotationData()
        {
            return this.m_drarinixGenericPMIAnno.Clone();
        }

        /// <summary>
        /// To get the PMI poly line data from the CAD node
        /// </summary>
        /// <returns>The PMI poly line structure is returned.</returns>
        public UnifiedInterop.CCEPMIPolylineData GetPMIPolyLineData()
        {
            return this.m_drarinixPMIPolyLineData.Clone2();
        }

        public ESCCEPMIPolylineData GetPMIESPolyLineData()
        {
            // ES form of the polyline, which ClonePMIStructures transforms before its interop
            // conversion.
            return this.m_drarinixPMIPolyLineData.Clone();
        }

        /// <summary>
        /// To get the PMI annotation data from the CAD node
        /// </summary>
        /// <returns>The PMI Annotation Note Data is returned</returns>
        public UnifiedInterop.DRARINIXAttribNote GetPMIAnnotationNoteData()
        {
            // Interop form of the newer-format note. It is filled only by loading from AttribNote
            // or by SetPMIAnnotationNoteData.
            return this.m_drarinixAttribNote.Clone2();
        }

        public ESCCEAttribNote GetPMIESAnnotationNoteData()
        {
            return this.m_drarinixAttribNote.Clone();
        }

        /// <summary>
        /// To get the PMI co-ordinate system data from the CAD node.
        /// </summary>
        /// <returns>The PMI co-ordinate system data is returned</returns>
        public UnifiedInterop.DRARINIXCoOrdinateSystem GetPMICoordinateSystemData()
        {
            // Interop form of the coordinate system read from Co-OrdinateSystem or set through
            // SetPMICoordinateSystemData.
            return this.m_drarinixCoOrdinateSystem.Clone2();
        }

        public ESCCECoOrdinateSystem GetPMIESCoordinateSystemData()
        {
            return this.m_drarinixCoOrdinateSystem.Clone();
        }

        /// <summary>
        /// To get the PMI attribute reference data from the CAD node
        /// </summary>
        /// <returns>The PMI attibute reference data is returned</returns>
        public UnifiedInterop.DRARINIXAttribReference GetPMIAttribReferenceData()
        {
            // Interop form of the reference shared by Axis, Planes and Points.
            return this.m_drarinixAttribReference.Clone2();
        }

        public ESCCEAttribReference GetPMIESAttribReferenceData()
        {
            return this.m_drarinixAttribReference.Clone();
        }

        public UnifiedInterop.NODETYPE GetNodeType()
        {
            // Every PMI item reports itself as a data node.
            return UnifiedInterop.NODETYPE.DRARINIX_DATA_NODE;
        }

        /// <summary>
        /// Set the color of the PMIItemObject node
        /// </summary>
        public void SetColor(UnifiedInterop.DRARINIXColor color)
        {
            // Formats the colour as text such as RGB(255,0,0) for red 255, green 0 and blue 0, and
            // stores it as the Color property with the RGB value type.
            string stringColor = "RGB(" + color.Red + "," + color.Green + "," + color.Blue + ")";
            AddProperty(false, "Color", stringColor, UnifiedInterop.VALUE_TYPE.DRARINIX_RGB);
        }
        
        /// <summary>
        /// Return the color of the PMIItemObject
        /// </summary>
        public UnifiedInterop.DRARINIXColor GetColor()
        {
            // Reads the colour back through the base class's colour property.
            // DefineFontObjectInGLUtility uses it as the font's display colour.
            return GetColorPropertyValue();
        }

        /// <summary>
        /// Returns the Type of the CAD object
        /// </summary>
        public UnifiedInterop.ESDATATYPE GetEsDataType()
        {
            // Every PMI item has the data type Pmi, which CreateESDataNode writes into the
            // esDataType attribute.
            return UnifiedInterop.ESDATATYPE.Pmi;
        }

        /// <summary>
        /// Returns the sub-type of the CAD object
        /// </summary>
        public UnifiedInterop.ESDATASUBTYPE GetEsDataSubtype()
        {
            // The subtype last set by SetPMIDetails or by DataSubType.
            return m_ESDataSubType;
        }


        /*Delete Function*/
        public void DeleteNodeObjectData()
        {
            // Releases the payload that belongs to the current subtype. Subtypes without a case
            // release nothing, and fields of other subtypes are not touched.
            switch (m_ESDataSubType)
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote:
                    // AnnotationNote uses the same version test as loading to decide whether the
                    // note or the generic annotation is the payload to release.
                    int majVersion = Convert.ToInt32(GetES3DMajorFormatVersion());

                    if (DRARINIX.EnSuiteUIUtility.GeneralUtility.m_MajorFormatVersion > majVersion)
                    {
                        m_drarinixAttribNote.Release();
                    }
                    else
                    {
                        m_drarinixGenericPMIAnno.Release();
                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Datum:
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    // Datum and DatumTarget share one payload, so one release covers both.
                    this.m_drarinixPMIDatum.Release();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Roughness:
                    this.m_drarinixPMIRoughness.Release();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                    this.m_drarinixPMIDimension.Release();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                    m_drarinixPMIPolyLineData.Release();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.CSys:
                    m_drarinixCoOrdinateSystem.Release();
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Planes:
                case UnifiedInterop.ESDATASUBTYPE.Points:
                case UnifiedInterop.ESDATASUBTYPE.Axis:
                    m_drarinixAttribReference.Release();
                    break;
            }
            // Ends the font display before dropping the handle, so a later GetDisplayFontHandle
            // builds a new one.
            if (m_cDispFontHandle != null)
            {
                m_cDispFontHandle.EndFontDisplay();
                m_cDispFontHandle = null;
            }
            // Finally clears the base class's data.
            this.ClearData();
        }


        /*Move the PMI entity Function*/
        
        public bool MovePMIReferenceEntities(double[,] TransMatrix)
        {
            // Precondition: the first attached tree node must be a PMIItemNode whose parent is a
            // FileItemNode, because the chain is dereferenced without checks.
            FileItemNode Parent = (this.TreeNodes[0] as PMIItemNode).Parent as FileItemNode;

            EsDataObject esDataObjectofFileNode = Parent.GetEsDataObject();

            // New elements are created in the parent file's detail document and swapped in with
            // ReplaceChild.
            XmlDocument detailinfoDoc = esDataObjectofFileNode.GetDetailInfoXMLDocument();

            // A factor of 1 leaves the scale alone, so only TransMatrix moves the payload.
            double fUnitFactor = 1;

            // For each subtype the field is transformed first; then the matching child element is
            // located and replaced by a freshly serialized one. If the element is missing, only
            // the in-memory field changes. Subtypes without a case are left untouched.
            switch (GetEsDataSubtype())
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote:

                    this.m_drarinixGenericPMIAnno = this.m_drarinixGenericPMIAnno.GetTransformed(TransMatrix, fUnitFactor);
                    // The element is found by the same subtype-based name the setter used when it
                    // created it.
                    XmlNode pmiAnnotationNode = m_esDataNode.SelectSingleNode(GetPMISubTypeAsString(this.m_drarinixGenericPMIAnno));

                    // replace PMI annotation data node
                    if (pmiAnnotationNode != null)
                    {
                        XmlNode AnnotationNode = detailinfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(this.m_drarinixGenericPMIAnno), null);
                        this.CreateGenericPMIAnnotationNode(this.m_drarinixGenericPMIAnno, ref AnnotationNode, detailinfoDoc);
                        m_esDataNode.ReplaceChild(AnnotationNode, pmiAnnotationNode);
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Datum:
                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    // Datum and DatumTarget both move through the shared datum payload and are
                    // found by their subtype-based element name.
                    this.m_drarinixPMIDatum = this.m_drarinixPMIDatum.GetTransformed(TransMatrix, fUnitFactor);
                    XmlNode pmiDatumNode = m_esDataNode.SelectSingleNode(this.GetPMISubTypeAsString(this.m_drarinixPMIDatum));

                    if (pmiDatumNode != null)
                    {
                        XmlNode DatumNode = detailinfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(this.m_drarinixPMIDatum), null);
                        this.CreateGenericPMIDatumNode(this.m_drarinixPMIDatum, ref DatumNode, detailinfoDoc);
                        m_esDataNode.ReplaceChild(DatumNode, pmiDatumNode);

                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Roughness:

                    m_drarinixPMIRoughness = m_drarinixPMIRoughness.GetTransformed(TransMatrix, fUnitFactor);
                    XmlNode pmiRoughnessNode = m_esDataNode.SelectSingleNode(this.GetPMISubTypeAsString(m_drarinixPMIRoughness));

                    if (pmiRoughnessNode != null)
                    {
                        XmlNode RoughnessNode = detailinfoDoc.CreateNode(XmlNodeType.Element, GetPMISubTypeAsString(this.m_drarinixPMIRoughness), null);
                        this.CreateGenericPMIRoughnessNode(this.m_drarinixPMIRoughness, ref RoughnessNode, detailinfoDoc);
                        m_esDataNode.ReplaceChild(RoughnessNode, pmiRoughnessNode);
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                    this.m_drarinixPMIDimension = this.m_drarinixPMIDimension.GetTransformed(TransMatrix, fUnitFactor);
                    XmlNode pmiDimensionNode = m_esDataNode.SelectSingleNode(GetPMISubTypeAsString(this.m_drarinixPMIDimension));

                    if (pmiDimensionNode != null)
                    {
                        XmlNode DimensionNode = detailinfoDoc.CreateNode(XmlNodeType.Element, this.GetPMISubTypeAsString(this.m_drarinixPMIDimension), null);
                        this.CreateGenericPMIDimensionNode(this.m_drarinixPMIDimension, ref DimensionNode, detailinfoDoc);
                        m_esDataNode.ReplaceChild(DimensionNode, pmiDimensionNode);

                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                    this.m_drarinixPMIPolyLineData = this.m_drarinixPMIPolyLineData.GetTransformed(TransMatrix, fUnitFactor);
                    // Polylines are found under the fixed Polyline name. CreatePMIPolyLineData
                    // then serializes the field that was just transformed.
                    XmlNode pmiPolyLineDatNode = m_esDataNode.SelectSingleNode("Polyline");

                    if (pmiPolyLineDatNode != null)
                    {
                        XmlNode PolylineNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Polyline", null);
                        this.CreatePMIPolyLineData(ref PolylineNode, detailinfoDoc);
                        m_esDataNode.ReplaceChild(PolylineNode, pmiPolyLineDatNode);

                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Planes:
                case UnifiedInterop.ESDATASUBTYPE.Points:
                case UnifiedInterop.ESDATASUBTYPE.Axis:
                    this.m_drarinixAttribReference = m_drarinixAttribReference.GetTransformed(TransMatrix, fUnitFactor);
                    XmlNode AttribRefNode = m_esDataNode.SelectSingleNode("AttribReference");

                    if (AttribRefNode != null)
                    {
                        XmlNode tmpAttribRefNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "AttribReference", null);
                        this.CreateAttribReferenceNode(this.m_drarinixAttribReference, ref tmpAttribRefNode, detailinfoDoc);
                        m_esDataNode.ReplaceChild(tmpAttribRefNode, AttribRefNode);
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.CSys:
                    // Coordinate systems move the same way, under the fixed Co-OrdinateSystem
                    // name.
                    this.m_drarinixCoOrdinateSystem = m_drarinixCoOrdinateSystem.GetTransformed(TransMatrix, fUnitFactor);
                    XmlNode pmiCoordinateSysNode = m_esDataNode.SelectSingleNode("Co-OrdinateSystem");

                    if (pmiCoordinateSysNode != null)
                    {
                        XmlNode CoordinateSystemNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Co-OrdinateSystem", null);
                        this.CreateCoOrdinateSystemNode(this.m_drarinixCoOrdinateSystem, ref CoordinateSystemNode, detailinfoDoc);
                        m_esDataNode.ReplaceChild(CoordinateSystemNode, pmiCoordinateSysNode);
                    }
                    break;
            }
            // Every path that returns gives true, whether or not an element was replaced.
            return true;
        }

        private void CreateGenericPMIDimensionNode(ESCCEGenericPMIDimension drarinixPMIDimension, ref XmlNode GenericDimensionNode, XmlDocument detailinfoDoc)
        {
            // Writes the dimension ID, subtype name and dimension type. The type is stored as its
            // integer value, and GetGenericPMIDimensionData casts it back.
            XmlAttribute attribID = detailinfoDoc.CreateAttribute("PMIDimensionID");
            attribID.Value = drarinixPMIDimension.DimensionID.ToString();
            GenericDimensionNode.Attributes.Append(attribID);

            XmlAttribute attribSubType = detailinfoDoc.CreateAttribute("PMISubType");
            attribSubType.Value = GetPMISubTypeAsString(drarinixPMIDimension);
            GenericDimensionNode.Attributes.Append(attribSubType);

            XmlAttribute attribDimensionType = detailinfoDoc.CreateAttribute("DimensionType");
            attribDimensionType.Value = ((int)drarinixPMIDimension.DimensionType).ToString();
            GenericDimensionNode.Attributes.Append(attribDimensionType);

            // PMI View Plane detail nodes
            XmlNode pmiViewPlaneDetail = detailinfoDoc.CreateNode(XmlNodeType.Element, "ViewPlaneDetail", null);
            // The view plane and the normal flag go into ViewPlaneDetail, the name the dimension
            // reader looks up.
            this.CreatePMITextViewPlaneDetail(ref pmiViewPlaneDetail, detailinfoDoc, drarinixPMIDimension.DimensionPlane, drarinixPMIDimension.IsViewNormal);
            GenericDimensionNode.AppendChild(pmiViewPlaneDetail);

            // PMI Dimension Info Node
            XmlNode pmiDimInfoNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimensionInfo", null);
            // The nested dimension info is written under DRARINIXDimensionInfo, which
            // GetDimensionInfo parses.
            this.CreateDimensionInfoXmlNode(ref pmiDimInfoNode, detailinfoDoc, drarinixPMIDimension.DimensionInfo);
            GenericDimensionNode.AppendChild(pmiDimInfoNode);
        }

        private void CreateDimensionInfoXmlNode(ref XmlNode drarinixDimensionInfoNode, XmlDocument detailinfoDoc, ESCCEDimensionInfo drariNixDimensionInfo)
        {
            // DRARINIX Dimension Main Text node
            XmlNode drarinixDimensionTextDetailNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimMainText", null);
            // Writes the main text first, then the dual-position flag, dual text, both tolerances,
            // the dimension line and the extension lines. GetDimensionInfo finds each child by
            // name, so reading does not depend on this order.
            this.CreateDimensionTextInfoNode(ref drarinixDimensionTextDetailNode, detailinfoDoc, drariNixDimensionInfo.drarinixDimMainText);
            drarinixDimensionInfoNode.AppendChild(drarinixDimensionTextDetailNode);

            // Text Positional Flag
            XmlAttribute TextPosFlag = detailinfoDoc.CreateAttribute("DRARINIXDimensionTextDualPosition");
            // The dual text position is stored as its integer value.
            TextPosFlag.Value = ((int)drariNixDimensionInfo.drarinixDimensionTextDualPos).ToString();
            drarinixDimensionInfoNode.Attributes.Append(TextPosFlag);

            XmlNode drarinixDimensionDualTextNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimDualText", null);
            this.CreateDimensionTextInfoNode(ref drarinixDimensionDualTextNode, detailinfoDoc, drariNixDimensionInfo.drarinixDimDualText);
            drarinixDimensionInfoNode.AppendChild(drarinixDimensionDualTextNode);

            // DRARINIX Dimension Main Text tolerence node
            XmlNode drarinixDimensionTextTolNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimMainTextTol", null);
            // Main and dual tolerances share one writer, and each writes only its flag when there
            // is no tolerance.
            this.CreateDimensionTolerenceInfoNode(ref drarinixDimensionTextTolNode, detailinfoDoc, drariNixDimensionInfo.drarinixDimMainTol);
            drarinixDimensionInfoNode.AppendChild(drarinixDimensionTextTolNode);

            // DRARINIX Dimension Dual Text tolerence node
            XmlNode drarinixDimensionDualTextTolNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimDualTextTol", null);
            this.CreateDimensionTolerenceInfoNode(ref drarinixDimensionDualTextTolNode, detailinfoDoc, drariNixDimensionInfo.drarinixDimDualTol);
            drarinixDimensionInfoNode.AppendChild(drarinixDimensionDualTextTolNode);


            //DRARINIX Dimesion Line Detail node
            XmlNode drarinixDimensionLineDetail = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimLineDetail", null);
            // The dimension line writer adds end points, centre point, sector type, representation
            // and both arrows.
            this.CreeateDimensionLineDetailNode(ref drarinixDimensionLineDetail, detailinfoDoc, drariNixDimensionInfo.drarinixDimLineDetail);
            drarinixDimensionInfoNode.AppendChild(drarinixDimensionLineDetail);

            //DRARINIX Dimension Entension Lines Node
            XmlNode drarinixDimensionExtLineDetail = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimExtensionLineDetail", null);
            this.CreateDimensionExtensionLineDetailNode(ref drarinixDimensionExtLineDetail, detailinfoDoc, drariNixDimensionInfo.drarinixDimExtensionLineDetail);
            drarinixDimensionInfoNode.AppendChild(drarinixDimensionExtLineDetail);

        }

        private void CreateDimensionTextFormatData(ref XmlNode drarinixDimTextFormatNode, XmlDocument detailinfoDoc, ESCCEDimensionTextFormat eSCCEDimensionTextFormat)
        {
            XmlAttribute DisplayUnitAttribute = detailinfoDoc.CreateAttribute("DisplayUnit");
            // DisplayUnit is stored as an integer; the other three values use their own ToString.
            DisplayUnitAttribute.Value = ((int)eSCCEDimensionTextFormat.DimDisplayUnit).ToString();
            drarinixDimTextFormatNode.Attributes.Append(DisplayUnitAttribute);

            XmlAttribute DecimalAttribute = detailinfoDoc.CreateAttribute("IsDecimal");
            DecimalAttribute.Value = eSCCEDimensionTextFormat.IsDecimal.ToString();
            drarinixDimTextFormatNode.Attributes.Append(DecimalAttribute);

            XmlAttribute PrecisionValAttribute = detailinfoDoc.CreateAttribute("PrecisionValue");
            PrecisionValAttribute.Value = eSCCEDimensionTextFormat.PrecisionValue.ToString();
            drarinixDimTextFormatNode.Attributes.Append(PrecisionValAttribute);

            XmlAttribute AngleDisplayValueAttribute = detailinfoDoc.CreateAttribute("AngleDisplayFactor");
            AngleDisplayValueAttribute.Value = eSCCEDimensionTextFormat.AngleDisplayFactor.ToString();
            drarinixDimTextFormatNode.Attributes.Append(AngleDisplayValueAttribute);
        }

        private void CreateDimensionExtensionLineDetailNode(ref XmlNode drarinixDimExtensionLineDetailNode, XmlDocument detailinfoDoc, ESCCEDimensionExtensionLineInfo drariNixDimensionExtensionLineInfo)
        {
            XmlAttribute drarinixDimExtLineThicknessAttribute = detailinfoDoc.CreateAttribute("DimExtensionLineThickness");
            // Thickness and slant are attributes of the detail element, while the two extension
            // lines and the funnel become child elements.
            drarinixDimExtLineThicknessAttribute.Value = drariNixDimensionExtensionLineInfo.drarinixDimExtLineThickness.ToString();
            drarinixDimExtensionLineDetailNode.Attributes.Append(drarinixDimExtLineThicknessAttribute);

            XmlAttribute drarinixDimExtLineSlantAttribute = detailinfoDoc.CreateAttribute("DimExtensionLineSlant");
            drarinixDimExtLineSlantAttribute.Value = drariNixDimensionExtensionLineInfo.drarinixDimExtLineSlant.ToString();
            drarinixDimExtensionLineDetailNode.Attributes.Append(drarinixDimExtLineSlantAttribute);

            // Dimension First Ext line node
            XmlNode drarinixDimFirstExtensionNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionFirstExtLine", null);
            // The first and second extension lines share one writer and differ only in element
            // name.
            this.CreateExtensionLineCollectionNode(ref drarinixDimFirstExtensionNode, detailinfoDoc, drariNixDimensionExtensionLineInfo.drarinixDimFirstExtLine);
            drarinixDimExtensionLineDetailNode.AppendChild(drarinixDimFirstExtensionNode);

            //Dimension Second Ext line node
            XmlNode drarinixDimSecondExtensionNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionSecondExtLine", null);
            this.CreateExtensionLineCollectionNode(ref drarinixDimSecondExtensionNode, detailinfoDoc, drariNixDimensionExtensionLineInfo.drarinixDimSecondExtLine);
            drarinixDimExtensionLineDetailNode.AppendChild(drarinixDimSecondExtensionNode);

            //Dimension Funnel Ext line node
            XmlNode drarinixDimFunnelExtLineNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionFunnelExtLine", null);
            // The funnel element is written even when there is no funnel; it then carries only
            // HasFunnel.
            this.CreateExtensionFunnelNode(ref drarinixDimFunnelExtLineNode, detailinfoDoc, drariNixDimensionExtensionLineInfo.drarinixDimeExtFunnel);
            drarinixDimExtensionLineDetailNode.AppendChild(drarinixDimFunnelExtLineNode);

        }
        private void CreateExtensionFunnelNode(ref XmlNode DimFunnelExtLineNode, XmlDocument detailinfoDoc, ESCCEExtensionFunnel drariNixExtensionFunnel)
        {
            XmlAttribute HasFunnel = detailinfoDoc.CreateAttribute("HasFunnel");
            // HasFunnel is written first, for every funnel.
            HasFunnel.Value = drariNixExtensionFunnel.HasFunnel.ToString();
            DimFunnelExtLineNode.Attributes.Append(HasFunnel);

            // Funnel measurements are written only when the flag is exactly 1. Any other value
            // leaves just the flag, and when the flag reads 0 the reader zeroes the measurements.
            if (drariNixExtensionFunnel.HasFunnel == 1)
            {
                XmlAttribute FunnelHeight = detailinfoDoc.CreateAttribute("ExtensionFunnelHeight");
                FunnelHeight.Value = drariNixExtensionFunnel.drarinixExtFunnelHeight.ToString();
                DimFunnelExtLineNode.Attributes.Append(FunnelHeight);

                XmlAttribute FunnelAngle = detailinfoDoc.CreateAttribute("ExtensionFunnelAngle");
                FunnelAngle.Value = drariNixExtensionFunnel.drarinixExtFunnelAngle.ToString();
                DimFunnelExtLineNode.Attributes.Append(FunnelAngle);

                XmlAttribute FunnelWidth = detailinfoDoc.CreateAttribute("ExtensionFunnelWidth");
                FunnelWidth.Value = drariNixExtensionFunnel.drarinixExtFunnelWidth.ToString();
                DimFunnelExtLineNode.Attributes.Append(FunnelWidth);

                XmlAttribute FunnelMode = detailinfoDoc.CreateAttribute("ExtensionFunnelMode");
                FunnelMode.Value = drariNixExtensionFunnel.drarinixExtFunnelMode.ToString();
                DimFunnelExtLineNode.Attributes.Append(FunnelMode);

                XmlAttribute FunnelSide = detailinfoDoc.CreateAttribute("ExtensionFunnelSide");
                FunnelSide.Value = ((int)drariNixExtensionFunnel.drarinixDimExtFunnelSide).ToString();
                DimFunnelExtLineNode.Attributes.Append(FunnelSide);
            }
        }

        unsafe private void CreateExtensionLineCollectionNode(ref XmlNode xmlNode, XmlDocument detailinfoDoc, ESCCEExtensionLine drariNixExtensionLine)
        {
            // The visibility, blank and overrun flags, the association and the point count are
            // attributes. The points become children named ExtensionPoints_0, ExtensionPoints_1
            // and so on, which GetDimensionExtensionDetails looks up by the same names.
            XmlAttribute IsVisible = detailinfoDoc.CreateAttribute("IsVisible");
            IsVisible.Value = drariNixExtensionLine.IsVisible.ToString();
            xmlNode.Attributes.Append(IsVisible);

            XmlAttribute IsBlank = detailinfoDoc.CreateAttribute("IsBlank");
            IsBlank.Value = drariNixExtensionLine.IsBlank.ToString();
            xmlNode.Attributes.Append(IsBlank);

            XmlAttribute IsOverRun = detailinfoDoc.CreateAttribute("IsOverRun");
            IsOverRun.Value = drariNixExtensionLine.IsOverrun.ToString();
            xmlNode.Attributes.Append(IsOverRun);

            XmlAttribute AssocEntityType = detailinfoDoc.CreateAttribute("AssocationEntityType");
            AssocEntityType.Value = ((int)drariNixExtensionLine.AssocEntityType).ToString();
            xmlNode.Attributes.Append(AssocEntityType);

            XmlAttribute AssocEntityID = detailinfoDoc.CreateAttribute("AssociationEntityId");
            AssocEntityID.Value = drariNixExtensionLine.AssocEntityID.ToString();
            xmlNode.Attributes.Append(AssocEntityID);

            XmlAttribute NoExtLinePoint = detailinfoDoc.CreateAttribute("NoExtensionPoints");
            NoExtLinePoint.Value = drariNixExtensionLine.NoExtLinePoint.ToString();
            xmlNode.Attributes.Append(NoExtLinePoint);

            // The array only holds the created nodes while they are filled and appended.
            XmlNode[] ExtensionPoint = new XmlNode[drariNixExtensionLine.NoExtLinePoint];
            for (int i = 0; i < drariNixExtensionLine.NoExtLinePoint; i++)
            {
                ExtensionPoint[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "ExtensionPoints_" + i.ToString(), null);
                // ExtLinePoints is indexed like an array and must hold NoExtLinePoint entries.
                this.CreateDRARINIXPointXmlNode(ref ExtensionPoint[i], detailinfoDoc, drariNixExtensionLine.ExtLinePoints[i]);
                xmlNode.AppendChild(ExtensionPoint[i]);
            }
            ExtensionPoint = null;
        }
        unsafe private void CreeateDimensionLineDetailNode(ref XmlNode drarinixDimLineDetail, XmlDocument detailinfoDoc, ESCCEDimensionLineInfo drariNixDimensionLineInfo)
        {
            
            // The end-point container is built with its count attribute first but is attached only
            // when there is at least one point and a point buffer. Otherwise neither the container
            // nor the count reaches the XML, and the reader leaves the count at its default.
            XmlNode drarinixDimLineEndPoint = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionLineEndPoint", null);
            XmlAttribute noDimLineEndPoint = detailinfoDoc.CreateAttribute("NoDimensionLinePoint");
            noDimLineEndPoint.Value = drariNixDimensionLineInfo.NoDimensionPoint.ToString();
            drarinixDimLineEndPoint.Attributes.Append(noDimLineEndPoint);

            if (drariNixDimensionLineInfo.NoDimensionPoint > 0 && drariNixDimensionLineInfo.DimEndPoints != null)
            {
                XmlNode[] EndPoints = new XmlNode[drariNixDimensionLineInfo.NoDimensionPoint];
                for (int i = 0; i < drariNixDimensionLineInfo.NoDimensionPoint; i++)
                {
                    // End points reuse the ExtensionPoints_ prefix, and GetDimensionInfoLineDetail
                    // searches for the same prefix under DimensionLineEndPoint.
                    EndPoints[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "ExtensionPoints_" + i.ToString(), null);
                    CreateDRARINIXPointXmlNode(ref EndPoints[i], detailinfoDoc, drariNixDimensionLineInfo.DimEndPoints[i]);
                    drarinixDimLineEndPoint.AppendChild(EndPoints[i]);
                }
                EndPoints = null;
                drarinixDimLineDetail.AppendChild(drarinixDimLineEndPoint);
            }
            // The centre point is written only when it has points; without it, the reader keeps
            // the default centre point.
            if (drariNixDimensionLineInfo.DimCenterPoint.DRARINIXNoPoints > 0)
            {
                XmlNode drarinixDimLineEndCenPoint = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionLineCenterPoint", null);
                this.CreateDRARINIXPointXmlNode(ref drarinixDimLineEndCenPoint, detailinfoDoc, drariNixDimensionLineInfo.DimCenterPoint);
                drarinixDimLineDetail.AppendChild(drarinixDimLineEndCenPoint);
            }

            XmlAttribute DimLineAngleSector = detailinfoDoc.CreateAttribute("DimensionLineSectorType");
            // The sector type is stored as its integer value.
            DimLineAngleSector.Value = ((int)drariNixDimensionLineInfo.DimSectorType).ToString();
            drarinixDimLineDetail.Attributes.Append(DimLineAngleSector);

            // The representation child is written for every dimension line; its writer adds
            // details only when the representation flag is 1.
            XmlNode drarinixDimLineslant = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionLineRepresentation", null);
            this.CreateDimensionLineRepresentation(ref drarinixDimLineslant, detailinfoDoc, drariNixDimensionLineInfo.DimLineRepresentation);
            drarinixDimLineDetail.AppendChild(drarinixDimLineslant);

            XmlAttribute PrefixSuffixAttrib = detailinfoDoc.CreateAttribute("DimensionLineIsPrefixSuffixKnown");
            PrefixSuffixAttrib.Value = drariNixDimensionLineInfo.IsPrefixSufixKnown.ToString();
            drarinixDimLineDetail.Attributes.Append(PrefixSuffixAttrib);

            // The prefix and suffix arrows are written as separate children through the same arrow
            // writer.
            XmlNode drarinixDimLinePrefixArrowNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionLinePrefixArrow", null);
            CreateArrowCollectionNode(ref drarinixDimLinePrefixArrowNode, detailinfoDoc, drariNixDimensionLineInfo.DimLinePreFixSideArrow);
            drarinixDimLineDetail.AppendChild(drarinixDimLinePrefixArrowNode);

            XmlNode drarinixDimLineSuffixArrowNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionLineSuffixArrow", null);
            CreateArrowCollectionNode(ref drarinixDimLineSuffixArrowNode, detailinfoDoc, drariNixDimensionLineInfo.DimLineSufFixSideArrow);
            drarinixDimLineDetail.AppendChild(drarinixDimLineSuffixArrowNode);
        }

        private void CreateDimensionLineRepresentation(ref XmlNode DimLineRepresentation, XmlDocument detailinfoDoc, ESCCEDimensionLineRepresentation drariNixDimensionLineRepresentation)
        {
            XmlAttribute HasLineRepresentationAttrib = detailinfoDoc.CreateAttribute("HasDimensionLineRep");
            // The flag is written in every case. Angle, style and arrow type follow only when it
            // equals 1, and GetDimensionLineRepresentationDetails resets them when it reads 0.
            HasLineRepresentationAttrib.Value = drariNixDimensionLineRepresentation.HasDimensionLineRepresentation.ToString();
            DimLineRepresentation.Attributes.Append(HasLineRepresentationAttrib);

            if (drariNixDimensionLineRepresentation.HasDimensionLineRepresentation == 1)
            {
                XmlAttribute DimLineLeaderAngle = detailinfoDoc.CreateAttribute("DimensionLineRepLeaderAngle");
                DimLineLeaderAngle.Value = drariNixDimensionLineRepresentation.DimLineLeaderAngle.ToString();
                DimLineRepresentation.Attributes.Append(DimLineLeaderAngle);

                XmlAttribute DimLineStyle = detailinfoDoc.CreateAttribute("DimensionLineStyle");
                DimLineStyle.Value = ((int)drariNixDimensionLineRepresentation.DRARINIXDimLineStyle).ToString();
                DimLineRepresentation.Attributes.Append(DimLineStyle);

                
                XmlAttribute DimLineArrowType = detailinfoDoc.CreateAttribute("DimensionLineArrowType");
                DimLineArrowType.Value = ((int)drariNixDimensionLineRepresentation.DRARINIXDimLineArrowType).ToString();
                DimLineRepresentation.Attributes.Append(DimLineArrowType);
            }
        }

        unsafe private void CreateDimensionTolerenceInfoNode(ref XmlNode drarinixDimTextTolNode, XmlDocument detailinfoDoc, ESCCEDimensionTolerenceInfo drariNixDimensionTolerenceInfo)
        {
            XmlAttribute DimHasTolRef = detailinfoDoc.CreateAttribute("DimensionHasTolerence");
            // With no tolerance, meaning any flag other than 1, only this attribute is written.
            DimHasTolRef.Value = drariNixDimensionTolerenceInfo.HasTolerence.ToString();
            drarinixDimTextTolNode.Attributes.Append(DimHasTolRef);

            if (drariNixDimensionTolerenceInfo.HasTolerence == 1)
            {

                XmlNode drarinixDimTolValueNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionTolerenceValue", null);
                // One attribute per tolerance value, named DimensionTolerenceValue_0, _1 and so
                // on. TolerenceValue must be non-null whenever the flag is 1, and the reader
                // checks each attribute's name against its position.
                XmlAttribute[] dimTolValueAttrib = new XmlAttribute[drariNixDimensionTolerenceInfo.TolerenceValue.Length];

                for (int i = 0; i < drariNixDimensionTolerenceInfo.TolerenceValue.Length; i++)
                {
                    dimTolValueAttrib[i] = detailinfoDoc.CreateAttribute("DimensionTolerenceValue_" + i.ToString());
                    dimTolValueAttrib[i].Value = drariNixDimensionTolerenceInfo.TolerenceValue[i].ToString();
                    drarinixDimTolValueNode.Attributes.Append(dimTolValueAttrib[i]);
                }

                drarinixDimTextTolNode.AppendChild(drarinixDimTolValueNode);

                // The number of tolerance text lines, followed by one DimensionTolTextColl_i child
                // per line, written with the shared PMI text collection writer.
                XmlAttribute NoTolLines = detailinfoDoc.CreateAttribute("DimensionTolNoText");
                NoTolLines.Value = drariNixDimensionTolerenceInfo.NoTolTextLine.ToString();
                drarinixDimTextTolNode.Attributes.Append(NoTolLines);

                if (drariNixDimensionTolerenceInfo.NoTolTextLine > 0)
                {
                    XmlNode[] dimTolTextLines = new XmlNode[drariNixDimensionTolerenceInfo.NoTolTextLine];
                    for (int i = 0; i < drariNixDimensionTolerenceInfo.NoTolTextLine; i++)
                    {
                        dimTolTextLines[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionTolTextColl_" + i.ToString(), null);
                        CreatePMITextCollectionNode(ref dimTolTextLines[i], detailinfoDoc, drariNixDimensionTolerenceInfo.TolTextLineCollection[i]);
                        drarinixDimTextTolNode.AppendChild(dimTolTextLines[i]);
                    }
                }

                // The tolerance type is written last, as an integer.
                XmlAttribute DimTolType = detailinfoDoc.CreateAttribute("DimensionTolerenceType");
                DimTolType.Value = ((int)drariNixDimensionTolerenceInfo.DimTolType).ToString();
                drarinixDimTextTolNode.Attributes.Append(DimTolType);

            }
        }

        unsafe private void CreateDimensionTextInfoNode(ref XmlNode drarinixDimTextDetailNode, XmlDocument detailinfoDoc, ESCCEDimensionTextInfo drariNixDimensionTextInfo)
        {
            XmlAttribute noText = detailinfoDoc.CreateAttribute("DimensionNoText");
            // The text count and position flag are attributes. Each text collection becomes a
            // DimensionTextColl_i child, followed by the frame detail and the text format.
            noText.Value = drariNixDimensionTextInfo.NoText.ToString();
            drarinixDimTextDetailNode.Attributes.Append(noText);

            XmlAttribute DimTextPostionFlag = detailinfoDoc.CreateAttribute("DimensionTextPosition");
            DimTextPostionFlag.Value = drariNixDimensionTextInfo.DimTextPositionFlag.ToString();
            drarinixDimTextDetailNode.Attributes.Append(DimTextPostionFlag);

            // DimTextCollection is indexed up to NoText - 1 and must hold that many entries.
            XmlNode[] dimTextCollection=new XmlNode[drariNixDimensionTextInfo.NoText];
            for (int i = 0; i < drariNixDimensionTextInfo.NoText; i++)
            {
                dimTextCollection[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "DimensionTextColl_" + i.ToString(), null);
                CreatePMITextCollectionNode(ref dimTextCollection[i], detailinfoDoc, drariNixDimensionTextInfo.DimTextCollection[i]);
                drarinixDimTextDetailNode.AppendChild(dimTextCollection[i]);
            }

            XmlNode drarinixDimFrameDetailNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"DimensionTextFrameDetail",null);
            this.CreateDimensionFrameDetailNode(ref drarinixDimFrameDetailNode, detailinfoDoc, drariNixDimensionTextInfo.DimFrameDet);
            drarinixDimTextDetailNode.AppendChild(drarinixDimFrameDetailNode);

            XmlNode drarinixDimTextFormatDataNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXDimTextFormatData", null);
            this.CreateDimensionTextFormatData(ref drarinixDimTextFormatDataNode, detailinfoDoc, drariNixDimensionTextInfo.drarinixDimTextFormat);
            drarinixDimTextDetailNode.AppendChild(drarinixDimTextFormatDataNode);
        }

        private void CreateDimensionFrameDetailNode(ref XmlNode drarinixDimFrameDetailNode, XmlDocument detailinfoDoc, ESCCEDimensionFrame drariNixDimensionFrame)
        {
            XmlAttribute HasDimFrameAttrib = detailinfoDoc.CreateAttribute("DimensionTextHasFrame");
            // Frame type and the frame and group details are written only when HasDimFrame equals
            // 1; the reader resets them when it reads 0.
            HasDimFrameAttrib.Value=drariNixDimensionFrame.HasDimFrame.ToString();
            drarinixDimFrameDetailNode.Attributes.Append(HasDimFrameAttrib);

            if (drariNixDimensionFrame.HasDimFrame == 1)
            {
                XmlAttribute DimFrameTypeAttrib = detailinfoDoc.CreateAttribute("DimensionTextFrameType");
                DimFrameTypeAttrib.Value = ((int)drariNixDimensionFrame.DimFrameType).ToString();
                drarinixDimFrameDetailNode.Attributes.Append(DimFrameTypeAttrib);

                XmlAttribute DimTextFrameDet = detailinfoDoc.CreateAttribute("DimensionTextFrameDetail");
                DimTextFrameDet.Value = ((int)drariNixDimensionFrame.DimTextFrameDet).ToString();
                drarinixDimFrameDetailNode.Attributes.Append(DimTextFrameDet);

                XmlAttribute DimTextGroupDet = detailinfoDoc.CreateAttribute("DimensionTextGroupDetail");
                DimTextGroupDet.Value = ((int)drariNixDimensionFrame.DimTextGroupDet).ToString();
                drarinixDimFrameDetailNode.Attributes.Append(DimTextGroupDet);
            }
        }

        unsafe private void CreateArrowCollectionNode(ref XmlNode xmlNode, XmlDocument detailinfoDoc, ESCCEArrowDetails drariNixArrowDetails)
        {
            XmlAttribute ArrowType = detailinfoDoc.CreateAttribute("ArrowType");
            // The arrow type is stored as an integer, and the angles and sizes with their own
            // ToString.
            ArrowType.Value = ((int)drariNixArrowDetails.ArrowType).ToString();
            xmlNode.Attributes.Append(ArrowType);

            XmlAttribute ArrowAngle = detailinfoDoc.CreateAttribute("ArrowAngle");
            ArrowAngle.Value = drariNixArrowDetails.Angle.ToString();
            xmlNode.Attributes.Append(ArrowAngle);

            XmlAttribute ArrowIncludedAngle = detailinfoDoc.CreateAttribute("ArrowIncludedAngle");
            ArrowIncludedAngle.Value = drariNixArrowDetails.IncludedAngle.ToString();
            xmlNode.Attributes.Append(ArrowIncludedAngle);

            XmlAttribute ArrowHeight = detailinfoDoc.CreateAttribute("ArrowHeight");
            ArrowHeight.Value = drariNixArrowDetails.Height.ToString();
            xmlNode.Attributes.Append(ArrowHeight);

            XmlAttribute ArrowWidth = detailinfoDoc.CreateAttribute("ArrowWidth");
            ArrowWidth.Value = drariNixArrowDetails.Width.ToString();
            xmlNode.Attributes.Append(ArrowWidth);

            // The location element is appended in every case. With points it carries a count and a
            // DRARINIXPointData child; without them its content is the text null.
            XmlNode ArrowLocation = detailinfoDoc.CreateNode(XmlNodeType.Element, "ArrowLocation", null);

            if (drariNixArrowDetails.location.DRARINIXNoPoints > 0)
            {
                CreateDRARINIXPointXmlNode(ref ArrowLocation, detailinfoDoc, drariNixArrowDetails.location);
            }
            else {
                // InnerXml is set to the four-letter text null, which parses as a text node.
                // GetDimensionArrowDetails compares the element's InnerXml with that same text.
                ArrowLocation.InnerXml = "null";
            }
            xmlNode.AppendChild(ArrowLocation);
        }

        unsafe private void CreateGenericPMIDatumNode(ESCCEGenericPMIDatum drarinixDatumData, ref XmlNode GenericDatumNode, XmlDocument detailinfoDoc)
        {
            // The datum's embedded generic annotation is written with the annotation writer under
            // DatumGeneric, and GetGenericPMIDatum parses it back with the annotation reader.
            XmlNode genericDatumNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "DatumGeneric", null);
            CreateGenericPMIAnnotationNode(drarinixDatumData.DatumGeneric, ref genericDatumNode, detailinfoDoc);
            GenericDatumNode.AppendChild(genericDatumNode);

            XmlNode GenericDatumLowerTextCollection = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMIDatumLowerText", null);
            // Writes the lower text count, then one PMIDatumLowerText_i child per text collection.
            XmlAttribute noTextColl_Lower = detailinfoDoc.CreateAttribute("PMIDatumNoLowerText");
            noTextColl_Lower.Value = drarinixDatumData.CCEPMI_NoTextLineCollection_Lower.ToString();
            GenericDatumLowerTextCollection.Attributes.Append(noTextColl_Lower);
            XmlNode[] datumTextCollectionNodes = new XmlNode[drarinixDatumData.CCEPMI_NoTextLineCollection_Lower];
            for (int i = 0; i < drarinixDatumData.CCEPMI_NoTextLineCollection_Lower; i++)
            {
                datumTextCollectionNodes[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMIDatumLowerText_" + i.ToString(), null);
                CreatePMITextCollectionNode(ref datumTextCollectionNodes[i], detailinfoDoc, drarinixDatumData.CCEPMI_TextLineCollection_Lower[i]);
                GenericDatumLowerTextCollection.AppendChild(datumTextCollectionNodes[i]);
            }
            GenericDatumNode.AppendChild(GenericDatumLowerTextCollection);
            datumTextCollectionNodes = null;

            XmlNode drarinixGenericPMIDatum = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMIDatumLeaderCollection", null);
            // Leader positions are counted by the embedded annotation's leader count and written
            // as one PMIDatumLeaderPosition_i integer attribute each. The reader sizes its buffer
            // from the attribute count and reads by position, so it does not check these names.
            XmlAttribute[] LeaderPosAttrib = new XmlAttribute[drarinixDatumData.DatumGeneric.CCEPMI_NoLeader];
            for (int i = 0; i < drarinixDatumData.DatumGeneric.CCEPMI_NoLeader; i++)
            {
                LeaderPosAttrib[i] = detailinfoDoc.CreateAttribute("PMIDatumLeaderPosition_" + i.ToString());
                LeaderPosAttrib[i].Value = ((int)drarinixDatumData.DRARINIX_LeaderPosition[i]).ToString();
                drarinixGenericPMIDatum.Attributes.Append(LeaderPosAttrib[i]);
            }
            GenericDatumNode.AppendChild(drarinixGenericPMIDatum);

        }

        unsafe private void CreateGenericPMIRoughnessNode(ESCCEGenericPMIRoughness drarinixPMIRoughness, ref XmlNode GenericRoughnessNode, XmlDocument detailinfoDoc)
        {
            XmlAttribute attribSubType = detailinfoDoc.CreateAttribute("PMISubType");
            // The roughness element holds the subtype name, the association, the inversion flag,
            // the view plane, the text detail block, and the leader and tail block.
            attribSubType.Value = GetPMISubTypeAsString(drarinixPMIRoughness);
            GenericRoughnessNode.Attributes.Append(attribSubType);

            //Association Info
            XmlNode AssociationNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMIAssociation_Detail", null);
            // The association type is written as an integer; the reader treats an empty EntityID
            // as 0.
            XmlAttribute AssociationID_Type_Attrib = detailinfoDoc.CreateAttribute("EntityType");
            AssociationID_Type_Attrib.Value = ((int)drarinixPMIRoughness.CCEPMI_Associated_EntityType).ToString();
            AssociationNode.Attributes.Append(AssociationID_Type_Attrib);
            XmlAttribute AssociationID_Attrib = detailinfoDoc.CreateAttribute("EntityID");
            AssociationID_Attrib.Value = drarinixPMIRoughness.CCEPMI_Associated_EntityID.ToString();
            AssociationNode.Attributes.Append(AssociationID_Attrib);
            GenericRoughnessNode.AppendChild(AssociationNode);

            // entity inversion refnce
            XmlAttribute SubType_IsRoughnessInverted = detailinfoDoc.CreateAttribute("CCEPMIRoughnessIsInverted");
            SubType_IsRoughnessInverted.Value = drarinixPMIRoughness.CCEPMI_IsRoughnessInverted.ToString();
            GenericRoughnessNode.Attributes.Append(SubType_IsRoughnessInverted);

            // view plane info
            XmlNode ViewPlaneNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextViewPlaneDetail", null);
            this.CreatePMITextViewPlaneDetail(ref ViewPlaneNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_ViewPlane, drarinixPMIRoughness.CCEPMI_IsViewNormal);
            GenericRoughnessNode.AppendChild(ViewPlaneNode);

            // roughness text detail
            XmlNode textInfoNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "CCEPMIRoughnessTextDetail", null);
            // The anchor position enum is written as an integer.
            XmlAttribute anchorPos_Attrib = detailinfoDoc.CreateAttribute("AnchorPosition");
            anchorPos_Attrib.Value = ((int)drarinixPMIRoughness.CCEPMI_Roughness_AnchorPosition).ToString();
            textInfoNode.Attributes.Append(anchorPos_Attrib);

            XmlNode AnchorPoint = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessLocation", null);
            // The anchor point and direction elements are appended even when their pointer is
            // null; they then carry no X, Y or Z attributes.
            if (drarinixPMIRoughness.CCEPMI_Roughness_AnchorPoint != null)
            {
                CreatePointXMLNodeAttrib(ref AnchorPoint, drarinixPMIRoughness.CCEPMI_Roughness_AnchorPoint, detailinfoDoc);
            }
            textInfoNode.AppendChild(AnchorPoint);

            XmlNode textDirection = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextDirection", null);
            if (drarinixPMIRoughness.CCEPMI_Roughness_Direction != null)
            {
                CreatePointXMLNodeAttrib(ref textDirection, drarinixPMIRoughness.CCEPMI_Roughness_Direction, detailinfoDoc);
            }
            textInfoNode.AppendChild(textDirection);

            // The attribute name RougnessSymbol is spelled the same way in GetGenericPMIRoughness,
            // which finds it by that exact name.
            XmlAttribute roughnessSymbol = detailinfoDoc.CreateAttribute("RougnessSymbol");
            roughnessSymbol.Value = ((int)drarinixPMIRoughness.CCEPMI_Roughness_Symbol).ToString();
            textInfoNode.Attributes.Append(roughnessSymbol);

            XmlNode maxLimitNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextMaximum", null);
            // Each text slot of the roughness gets its own element through the inline text writer:
            // maximum, minimum, machining allowance, treatment, user-defined lay, other, both
            // cutoffs and roughness.
            this.CreateCCEPMITextLinedetails(ref maxLimitNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_MaxLimit);
            textInfoNode.AppendChild(maxLimitNode);

            XmlNode minLimitNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextMinimum", null);
            this.CreateCCEPMITextLinedetails(ref minLimitNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_MinLimit);
            textInfoNode.AppendChild(minLimitNode);

            XmlNode machiningAllowanceNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextMachiningAllowance", null);
            this.CreateCCEPMITextLinedetails(ref machiningAllowanceNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_MachiningAllowance);
            textInfoNode.AppendChild(machiningAllowanceNode);

            XmlNode treatmentNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextTreatment", null);
            this.CreateCCEPMITextLinedetails(ref treatmentNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_Treatment);
            textInfoNode.AppendChild(treatmentNode);

            XmlAttribute roughnessTextLaySymbol = detailinfoDoc.CreateAttribute("RoughnessTextSurfaceLaySymbol");
            roughnessTextLaySymbol.Value = ((int)drarinixPMIRoughness.CCEPMI_Roughness_SurfaceLaySymbol).ToString();
            textInfoNode.Attributes.Append(roughnessTextLaySymbol);

            XmlNode UserDefinedTextNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextUserDefined", null);
            this.CreateCCEPMITextLinedetails(ref UserDefinedTextNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_SurfaceLay_TextUserDefined);
            textInfoNode.AppendChild(UserDefinedTextNode);

            XmlNode OtherTextNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextOther", null);
            this.CreateCCEPMITextLinedetails(ref OtherTextNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_Other);
            textInfoNode.AppendChild(OtherTextNode);

            XmlNode FisrtCutOfNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextFirstCutoff", null);
            this.CreateCCEPMITextLinedetails(ref FisrtCutOfNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_FirstCutoff);
            textInfoNode.AppendChild(FisrtCutOfNode);

            XmlNode SecondCutOfNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextSecondCutoff", null);
            this.CreateCCEPMITextLinedetails(ref SecondCutOfNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_SecondCutoff);
            textInfoNode.AppendChild(SecondCutOfNode);

            XmlNode RoughnessNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessTextRoughness", null);
            this.CreateCCEPMITextLinedetails(ref RoughnessNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_Roughness_Text_Roughness);
            textInfoNode.AppendChild(RoughnessNode);

            GenericRoughnessNode.AppendChild(textInfoNode);

            // Create PMI detail
            XmlNode pmiLeaderTailDetailNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "RoughnessLeaderDetail", null);
            // Leaders and tails go into the same RoughnessLeaderDetail element. The leader
            // attributes and LeaderDetail_i children come first, then the tail count and
            // TailDetail_i children.
            this.CreatePMILeaderDetailNode(ref pmiLeaderTailDetailNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_LeaderPosition, drarinixPMIRoughness.CCEPMI_NoLeader, drarinixPMIRoughness.CCEPMI_Leader);
            this.CreatePMITailDetailNode(ref pmiLeaderTailDetailNode, detailinfoDoc, drarinixPMIRoughness.CCEPMI_NoTail, drarinixPMIRoughness.CCEPMI_Tail);
            GenericRoughnessNode.AppendChild(pmiLeaderTailDetailNode);
        }

        unsafe private void CreateCCEPMITextLinedetails(ref XmlNode TextInLineNode, XmlDocument detailinfoDoc, ESCCEPMITextInLine cCEPMITextInLine)
        {
            XmlAttribute textNoString = detailinfoDoc.CreateAttribute("CCEPMITextNoString");
            // Stores the number of strings, then one CCEPMITextStringDetails_j child per string;
            // CCEPMIText_StringCollection must hold that many entries.
            textNoString.Value = cCEPMITextInLine.CCEPMIText_NoString.ToString();
            TextInLineNode.Attributes.Append(textNoString);

            XmlNode[] textStringNodeDetails = new XmlNode[cCEPMITextInLine.CCEPMIText_NoString];

            for (int j = 0; j < cCEPMITextInLine.CCEPMIText_NoString; j++)
            {
                textStringNodeDetails[j] = detailinfoDoc.CreateNode(XmlNodeType.Element, "CCEPMITextStringDetails_" + j.ToString(), null);
                this.CreateCCEPMITextStringDetails(ref textStringNodeDetails[j], detailinfoDoc, cCEPMITextInLine.CCEPMIText_StringCollection[j]);
                TextInLineNode.AppendChild(textStringNodeDetails[j]);
            }
            textStringNodeDetails = null;

        }

        unsafe private void CreateGenericPMIAnnotationNode(ESCCEGenericPMIAnnotation GenericPMIAnno, ref XmlNode GenericPMINode, XmlDocument detailinfoDoc)
        {
            XmlAttribute attribSubType = detailinfoDoc.CreateAttribute("PMISubType");
            // The annotation element holds the subtype name, association, text collections, view
            // plane, and leader and tail details. GetGenericPMIAnnotationData reads the same
            // element names.
            attribSubType.Value = GetPMISubTypeAsString(GenericPMIAnno);
            GenericPMINode.Attributes.Append(attribSubType);

            //Association Info
            XmlNode AssociationNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMIAssociation_Detail", null);
            XmlAttribute AssociationID_Type_Attrib = detailinfoDoc.CreateAttribute("EntityType");
            AssociationID_Type_Attrib.Value = ((int)GenericPMIAnno.CCEPMI_Associated_EntityType).ToString();
            AssociationNode.Attributes.Append(AssociationID_Type_Attrib);
            XmlAttribute AssociationID_Attrib = detailinfoDoc.CreateAttribute("EntityID");
            AssociationID_Attrib.Value = GenericPMIAnno.CCEPMI_Associated_EntityID.ToString();
            AssociationNode.Attributes.Append(AssociationID_Attrib);
            GenericPMINode.AppendChild(AssociationNode);

            //PMITextCollection :
            XmlNode pmiTextCollection = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextCollection", null);
            // The collection count is written as PMITextNoCollection, followed by
            // PMITextCollection_i children.
            XmlAttribute pmiTextNoCollection = detailinfoDoc.CreateAttribute("PMITextNoCollection");
            pmiTextNoCollection.Value = GenericPMIAnno.CCEPMI_NoTextLineCollection.ToString();
            pmiTextCollection.Attributes.Append(pmiTextNoCollection);
            XmlNode[] TextCollectionNodes = new XmlNode[GenericPMIAnno.CCEPMI_NoTextLineCollection];
            for (int i = 0; i < GenericPMIAnno.CCEPMI_NoTextLineCollection; i++)
            {
                TextCollectionNodes[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextCollection_" + i.ToString(), null);
                this.CreatePMITextCollectionNode(ref TextCollectionNodes[i], detailinfoDoc, GenericPMIAnno.CCEPMI_TextLineCollection[i]);
                pmiTextCollection.AppendChild(TextCollectionNodes[i]);
            }
            GenericPMINode.AppendChild(pmiTextCollection);
            TextCollectionNodes = null;

            XmlNode pmiViewPlane = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextViewPlaneDetail", null);
            this.CreatePMITextViewPlaneDetail(ref pmiViewPlane, detailinfoDoc, GenericPMIAnno.CCEPMI_ViewPlane, GenericPMIAnno.CCEPMI_IsViewNormal);
            GenericPMINode.AppendChild(pmiViewPlane);

            // Leaders and tails share the PMILeaderDetail element.
            XmlNode pmiLeaderTailDetailNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMILeaderDetail", null);
            this.CreateCCEPMILeaderTailDetail(ref pmiLeaderTailDetailNode, detailinfoDoc, GenericPMIAnno);
            GenericPMINode.AppendChild(pmiLeaderTailDetailNode);
        }

        private void CreatePMITextViewPlaneDetail(ref XmlNode drarinixGenericPMITextViewPlaneDetail, XmlDocument detailinfoDoc, double[] ViewPlane, int IsViewNormal)
        {
            //View Plane
            XmlNode pmiViewPlaneNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextViewPlane", null);
            // An empty or null view plane still produces an empty PMITextViewPlane element.
            // Reading that empty element gives a zero-length array; the 4×4 identity default is
            // used only when the element is missing altogether.
            if (ViewPlane != null && ViewPlane.Length > 0)
            {
                XmlAttribute[] viewPlaneAttribute = new XmlAttribute[ViewPlane.Length];
                for (int j = 0; j < ViewPlane.Length; j++)
                {
                    // Entries are named View_0, View_1 and so on, but the reader takes them by
                    // position.
                    viewPlaneAttribute[j] = detailinfoDoc.CreateAttribute("View_" + j.ToString());
                    viewPlaneAttribute[j].Value = ViewPlane[j].ToString();
                    pmiViewPlaneNode.Attributes.Append(viewPlaneAttribute[j]);
                }
            }
            drarinixGenericPMITextViewPlaneDetail.AppendChild(pmiViewPlaneNode);

            //View Plane Normal indicator
            XmlAttribute pmiTextIsViewNormal = detailinfoDoc.CreateAttribute("PMITextIsViewNormal");
            // The normal flag is an attribute of the outer detail element, not of the plane
            // element.
            pmiTextIsViewNormal.Value = IsViewNormal.ToString();
            drarinixGenericPMITextViewPlaneDetail.Attributes.Append(pmiTextIsViewNormal);
        }

        unsafe private void CreatePMILeaderDetailNode(ref XmlNode drarinixPMILeaderDetailNode, XmlDocument detailinfoDoc, UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION Position, int NoLeader, ESCCELeader* LeaderCollection)
        {
            // Writes the leader position as an integer and the leader count, then one
            // LeaderDetail_i child per leader. LeaderCollection must point to at least NoLeader
            // leaders.
            XmlAttribute pmiLeaderPosition = detailinfoDoc.CreateAttribute("DRARINIXLeader_Position");
            pmiLeaderPosition.Value = ((int)Position).ToString();
            drarinixPMILeaderDetailNode.Attributes.Append(pmiLeaderPosition);
            XmlAttribute noLeaderValue = detailinfoDoc.CreateAttribute("DRARINIX_NoLeader");
            noLeaderValue.Value = NoLeader.ToString();
            drarinixPMILeaderDetailNode.Attributes.Append(noLeaderValue);

            XmlNode[] xmlNodeLeaderPath = new XmlNode[NoLeader];
            for (int i = 0; i < NoLeader; i++)
            {
                xmlNodeLeaderPath[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "LeaderDetail_" + i.ToString(), null);
                this.CreateLeaderCollectionNode(ref xmlNodeLeaderPath[i], detailinfoDoc, LeaderCollection[i]);
                drarinixPMILeaderDetailNode.AppendChild(xmlNodeLeaderPath[i]);
            }

            xmlNodeLeaderPath = null;
        }

        unsafe private void CreatePMITailDetailNode(ref XmlNode drarinixPMILeaderTailDetailNode, XmlDocument detailinfoDoc, int noTail, ESCCETail* drariNixTail)
        {
            // Writes the tail count, then one TailDetail_i child per tail; drariNixTail must point
            // to at least noTail entries.
            XmlAttribute noTailValue = detailinfoDoc.CreateAttribute("DRARINIX_NoTail");
            noTailValue.Value = noTail.ToString();
            drarinixPMILeaderTailDetailNode.Attributes.Append(noTailValue);

            XmlNode[] xmlNodeTail = new XmlNode[noTail];
            for (int i = 0; i < noTail; i++)
            {
                xmlNodeTail[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "TailDetail_" + i.ToString(), null);
                this.CreateTailCollectionNode(ref xmlNodeTail[i], detailinfoDoc, drariNixTail[i]);
                drarinixPMILeaderTailDetailNode.AppendChild(xmlNodeTail[i]);
            }

            xmlNodeTail = null;
        }
        unsafe private void CreateCCEPMILeaderTailDetail(ref XmlNode drarinixPMILeaderTailDetailNode, XmlDocument detailinfoDoc, ESCCEGenericPMIAnnotation drarinixGenericPMIAnno)
        {
            // A null target element is skipped and nothing is written.
            if (drarinixPMILeaderTailDetailNode != null)
            {
                //Leader Representation:
                CreatePMILeaderDetailNode(ref drarinixPMILeaderTailDetailNode, detailinfoDoc, drarinixGenericPMIAnno.CCEPMI_LeaderPosition, drarinixGenericPMIAnno.CCEPMI_NoLeader, drarinixGenericPMIAnno.CCEPMI_Leader);

                // Tail Representation
                CreatePMITailDetailNode(ref drarinixPMILeaderTailDetailNode, detailinfoDoc, drarinixGenericPMIAnno.CCEPMI_NoTail, drarinixGenericPMIAnno.CCEPMI_Tail);

            }
        }

        unsafe private void CreateTailCollectionNode(ref XmlNode TailxmlNode, XmlDocument detailinfoDoc, ESCCETail drariNixTail)
        {
            // The point count, tail type and direction are attributes, and each point becomes a
            // TailPoints_i child.
            if (TailxmlNode != null)
            {
                XmlAttribute NoTailPoints = detailinfoDoc.CreateAttribute("NoTailPoints");
                NoTailPoints.Value = drariNixTail.DRARINIXTail_NoPoints.ToString();
                TailxmlNode.Attributes.Append(NoTailPoints);

                XmlAttribute TailType = detailinfoDoc.CreateAttribute("TailType");
                TailType.Value = ((int)drariNixTail.DRARINIXTail_Type).ToString();
                TailxmlNode.Attributes.Append(TailType);

                XmlAttribute TailDirection = detailinfoDoc.CreateAttribute("TailDirection");
                TailDirection.Value = ((int)drariNixTail.DRARINIXTail_Direction).ToString();
                TailxmlNode.Attributes.Append(TailDirection);

                XmlNode[] drarinixTailPoints = new XmlNode[drariNixTail.DRARINIXTail_NoPoints];
                for (int i = 0; i < drariNixTail.DRARINIXTail_NoPoints; i++)
                {
                    drarinixTailPoints[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "TailPoints_" + i.ToString(), null);
                    this.CreateDRARINIXPointXmlNode(ref drarinixTailPoints[i], detailinfoDoc, drariNixTail.DRARINIXTail_PointCollection[i]);
                    TailxmlNode.AppendChild(drarinixTailPoints[i]);
                }

                drarinixTailPoints = null;
            }
        }

        unsafe private void CreateLeaderCollectionNode(ref XmlNode LeaderxmlNode, XmlDocument detailinfoDoc, ESCCELeader drariNixLeader)
        {
            if (LeaderxmlNode != null)
            {
                // The point count and arrow type are attributes, and each point becomes a
                // LeaderPoints_i child.
                XmlAttribute NoLRNames = detailinfoDoc.CreateAttribute("NoLeaderPoints");
                NoLRNames.Value = drariNixLeader.DRARINIXLeader_NoPoints.ToString();
                LeaderxmlNode.Attributes.Append(NoLRNames);

                XmlAttribute arrowType = detailinfoDoc.CreateAttribute("LeaderArrowType");
                arrowType.Value = ((int)drariNixLeader.DRARINIXLeader_ArrowType).ToString();
                LeaderxmlNode.Attributes.Append(arrowType);

                XmlNode[] drarinixLeaderPoints = new XmlNode[drariNixLeader.DRARINIXLeader_NoPoints];
                for (int i = 0; i < drariNixLeader.DRARINIXLeader_NoPoints; i++)
                {
                    drarinixLeaderPoints[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "LeaderPoints_" + i.ToString(), null);
                    this.CreateDRARINIXPointXmlNode(ref drarinixLeaderPoints[i], detailinfoDoc, drariNixLeader.DRARINIXLeader_PointCollection[i]);
                    LeaderxmlNode.AppendChild(drarinixLeaderPoints[i]);
                }
                drarinixLeaderPoints = null;
            }
        }

        unsafe private void CreateDRARINIXPointXmlNode(ref XmlNode DRARINIXPointxmlNode, XmlDocument detailinfoDoc, ESCCE_Point drariNixPoint)
        {
            if (DRARINIXPointxmlNode != null)
            {
                // Writes the point count, then a DRARINIXPointData child holding X, Y and Z taken
                // from the first three doubles of the point data, whatever the count says.
                XmlAttribute NoDRARINIXPoints = detailinfoDoc.CreateAttribute("NoDRARINIXPoints");
                NoDRARINIXPoints.Value = drariNixPoint.DRARINIXNoPoints.ToString();
                DRARINIXPointxmlNode.Attributes.Append(NoDRARINIXPoints);

                XmlNode DRARINIXPoint = detailinfoDoc.CreateNode(XmlNodeType.Element, "DRARINIXPointData", null);
                this.CreatePointXMLNodeAttrib(ref DRARINIXPoint, drariNixPoint.DRARINIXPointData, detailinfoDoc);
                DRARINIXPointxmlNode.AppendChild(DRARINIXPoint);
            }
        }

        unsafe private void CreatePointXMLNodeAttrib(ref XmlNode drarinixGenericArcStartPointDet, double* PointDetail, XmlDocument detailInfoDoc)
        {
            // Copies exactly three doubles from the pointer into a managed array, so PointDetail
            // must address at least three values.
            double[] PointData = new double[3];
            for (int i = 0; i < 3; i++)
            {
                PointData[i] = PointDetail[i];
            }
            CreatePointXMLNodeAttrib(ref drarinixGenericArcStartPointDet, PointData, detailInfoDoc);
        }

        private void CreatePointXMLNodeAttrib(ref XmlNode drarinixGenericArcStartPointDet, double[] PointDetail, XmlDocument detailInfoDoc)
        {
            // Writes entries 0, 1 and 2 as X, Y and Z. The array must hold at least three values,
            // and any further entries are ignored.
            XmlAttribute[] pointDetailAttrib = new XmlAttribute[PointDetail.Length];

            pointDetailAttrib[0] = detailInfoDoc.CreateAttribute("X");
            pointDetailAttrib[0].Value = PointDetail[0].ToString();
            drarinixGenericArcStartPointDet.Attributes.Append(pointDetailAttrib[0]);

            pointDetailAttrib[1] = detailInfoDoc.CreateAttribute("Y");
            pointDetailAttrib[1].Value = PointDetail[1].ToString();
            drarinixGenericArcStartPointDet.Attributes.Append(pointDetailAttrib[1]);

            pointDetailAttrib[2] = detailInfoDoc.CreateAttribute("Z");
            pointDetailAttrib[2].Value = PointDetail[2].ToString();
            drarinixGenericArcStartPointDet.Attributes.Append(pointDetailAttrib[2]);
        }

        unsafe private void CreatePMITextCollectionNode(ref XmlNode drarinixGenericPMITextCollection, XmlDocument detailinfoDoc, ESCCEPMITextData cCEPMIText)
        {
            // Builds PMITextDataDetails with size, height and spacing attributes, a callout child,
            // and an inline collection child that holds the lines plus the text location and
            // direction. GetGenericPMITextCollection reads the same nesting.
            XmlNode textDetails = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextDataDetails", null);

            XmlAttribute charSize = detailinfoDoc.CreateAttribute("PMITextCharSize");
            charSize.Value = cCEPMIText.CCEPMIText_CharSize.ToString();
            textDetails.Attributes.Append(charSize);

            XmlAttribute charHeight = detailinfoDoc.CreateAttribute("PMITextCharHeight");
            charHeight.Value = cCEPMIText.CCEPMIText_CharHeight.ToString();
            textDetails.Attributes.Append(charHeight);

            XmlAttribute lineSpace = detailinfoDoc.CreateAttribute("PMITextLineSpacing");
            lineSpace.Value = cCEPMIText.CCEPMIText_LineSpacing.ToString();
            textDetails.Attributes.Append(lineSpace);

            XmlNode calloutDetails = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextCallOutDetails", null);
            XmlAttribute calloutType = detailinfoDoc.CreateAttribute("PMITextCalloutType");
            // The callout type and position are stored as integers.
            calloutType.Value = ((int)cCEPMIText.DRARINIX_PMIText_CalloutType).ToString();
            calloutDetails.Attributes.Append(calloutType);

            XmlAttribute calloutPosition = detailinfoDoc.CreateAttribute("PMITextCalloutPosition");
            calloutPosition.Value = ((int)cCEPMIText.DRARINIX_PMIText_CalloutPosition).ToString();
            calloutDetails.Attributes.Append(calloutPosition);

            textDetails.AppendChild(calloutDetails);

            XmlNode stringCollection = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextDataInLineCollectionDetails", null);
            XmlAttribute noText = detailinfoDoc.CreateAttribute("PMITextNoLines");
            noText.Value = cCEPMIText.CCEPMIText_NoLInes.ToString();
            stringCollection.Attributes.Append(noText);

            // The LineNumber_i children are written only when there is at least one line; the
            // count attribute is written either way.
            if (cCEPMIText.CCEPMIText_NoLInes > 0)
            {
                XmlNode[] stringNodes = new XmlNode[cCEPMIText.CCEPMIText_NoLInes];
                for (int i = 0; i < cCEPMIText.CCEPMIText_NoLInes; i++)
                {
                    stringNodes[i] = detailinfoDoc.CreateNode(XmlNodeType.Element, "LineNumber_" + i.ToString(), null);
                    this.CreateCCEPMITextLinedetails(ref stringNodes[i], detailinfoDoc, cCEPMIText.CCEPMIText_DataInLineCollection[i]);
                    stringCollection.AppendChild(stringNodes[i]);
                }

                stringNodes = null;
            }

            // The element name PMITextLOcation, with its capital O, must match the reader's lookup
            // exactly.
            XmlNode location = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextLOcation", null);
            // The location and direction elements are added even when the pointer is null; in that
            // case they carry no coordinates.
            if (cCEPMIText.DRARINIX_PMIText_Location != null)
            {
                CreatePointXMLNodeAttrib(ref location, cCEPMIText.DRARINIX_PMIText_Location, detailinfoDoc);
            }
            stringCollection.AppendChild(location);

            XmlNode pointdirection = detailinfoDoc.CreateNode(XmlNodeType.Element, "PMITextDirection", null);
            if (cCEPMIText.DRARINIX_PMIText_Direction != null)
            {
                CreatePointXMLNodeAttrib(ref pointdirection, cCEPMIText.DRARINIX_PMIText_Direction, detailinfoDoc);
            }
            stringCollection.AppendChild(pointdirection);

            textDetails.AppendChild(stringCollection);

            drarinixGenericPMITextCollection.AppendChild(textDetails);
        }

        private void CreateCCEPMITextStringDetails(ref XmlNode CCEPMITextStringDetails, XmlDocument detailinfoDoc, ESCCEPMIText cCEPMIText)
        {
            XmlAttribute PMITextFont = detailinfoDoc.CreateAttribute("PMITextFont");
            // Font, size and the style flags are stored with ToString. DefineFontObjectInGLUtility
            // compares the style flags with 1 when it builds the display font.
            PMITextFont.Value = cCEPMIText.DRARINIX_PMIText_Font.ToString();
            CCEPMITextStringDetails.Attributes.Append(PMITextFont);

            XmlAttribute PMITextSize = detailinfoDoc.CreateAttribute("PMITextSize");
            PMITextSize.Value = cCEPMIText.DRARINIX_PMIText_Size.ToString();
            CCEPMITextStringDetails.Attributes.Append(PMITextSize);

            XmlAttribute PMITextIsUnderlined = detailinfoDoc.CreateAttribute("PMITextIsUnderlined");
            PMITextIsUnderlined.Value = cCEPMIText.DRARINIX_PMIText_IsUnderlined.ToString();
            CCEPMITextStringDetails.Attributes.Append(PMITextIsUnderlined);

            XmlAttribute PMITextIsBold = detailinfoDoc.CreateAttribute("PMITextisBold");
            PMITextIsBold.Value = cCEPMIText.DRARINIX_PMIText_IsBold.ToString();
            CCEPMITextStringDetails.Attributes.Append(PMITextIsBold);

            XmlAttribute PMITextIsInclined = detailinfoDoc.CreateAttribute("PMITextIsInclined");
            PMITextIsInclined.Value = cCEPMIText.DRARINIX_PMIText_IsInclined.ToString();
            CCEPMITextStringDetails.Attributes.Append(PMITextIsInclined);

            XmlAttribute PMITextUserLabel = detailinfoDoc.CreateAttribute("PMITextUserLabel");
            // The user label is written twice: as text through ToString and as a symbol array
            // through ToSymbolArray. GetPMITextStringDetails pairs PMITextUserLabel with the
            // attribute right after it, so the symbol attribute has to be appended immediately
            // after the label.
            PMITextUserLabel.Value = cCEPMIText.DRARINIX_PMIText_UserDataCollection.ToString();
            CCEPMITextStringDetails.Attributes.Append(PMITextUserLabel);

            //add the symbol version of the string also as an attribute.
            XmlAttribute PMITextUserSymbol = detailinfoDoc.CreateAttribute("PMITextUserSymbol");
            PMITextUserSymbol.Value = cCEPMIText.DRARINIX_PMIText_UserDataCollection.ToSymbolArray();
            CCEPMITextStringDetails.Attributes.Append(PMITextUserSymbol);


            // The font name follows the same label-then-symbol pairing, and the reader relies on
            // PMITextFontNameSymbol directly following PMITextFontNameString.
            XmlAttribute PMITextuserFontString = detailinfoDoc.CreateAttribute("PMITextFontNameString");
            PMITextuserFontString.Value = cCEPMIText.DRARINIX_PMIText_FontName.ToString();
            CCEPMITextStringDetails.Attributes.Append(PMITextuserFontString);

            XmlAttribute PMITextFontSymbol = detailinfoDoc.CreateAttribute("PMITextFontNameSymbol");
            PMITextFontSymbol.Value = cCEPMIText.DRARINIX_PMIText_FontName.ToSymbolArray();
            CCEPMITextStringDetails.Attributes.Append(PMITextFontSymbol);
        }

        unsafe private DRARINIX.EnSuiteUIUtility.IEsFont DefineFontObjectInGLUtility()
        {
            // Builds the font only once; when a handle already exists, it is returned unchanged.
            if (m_cDispFontHandle == null)
            {
                // These defaults stay in place for every subtype other than AnnotationNote. An
                // empty name and a size of -1 fail the creation test below, so no font is built.
                string fontName = System.String.Empty;
                double fontPointSizeDouble = -1;
                bool fontUnderline = false;
                System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
                if (m_ESDataSubType == UnifiedInterop.ESDATASUBTYPE.AnnotationNote)
                {
                    // Starts from a default text record. It is replaced by a copy of the first
                    // string of the first line of the first text collection when every pointer on
                    // that path is non-null.
                    ESCCEPMIText drarinixAnnoNoteFontDetails = new ESCCEPMIText();
                    if (m_drarinixGenericPMIAnno.CCEPMI_TextLineCollection != null)
                    {
                        if (m_drarinixGenericPMIAnno.CCEPMI_TextLineCollection->CCEPMIText_DataInLineCollection != null)
                        {
                            if (m_drarinixGenericPMIAnno.CCEPMI_TextLineCollection->CCEPMIText_DataInLineCollection->CCEPMIText_StringCollection != null)
                            {
                                drarinixAnnoNoteFontDetails = m_drarinixGenericPMIAnno.CCEPMI_TextLineCollection->CCEPMIText_DataInLineCollection->CCEPMIText_StringCollection->Clone();
                            }
                        }
                    }
                    fontName = drarinixAnnoNoteFontDetails.DRARINIX_PMIText_FontName.ToString();
                    fontPointSizeDouble = drarinixAnnoNoteFontDetails.DRARINIX_PMIText_Size;

                    if (drarinixAnnoNoteFontDetails.DRARINIX_PMIText_IsUnderlined == 1)
                    {
                        fontUnderline = true;
                    }
                    // Bold and inclined together give Bold | Italic; otherwise bold gives Bold and
                    // inclined gives Italic. Underline is then OR-ed in. For example, IsBold 1,
                    // IsInclined 0 and IsUnderlined 1 give Bold | Underline, with fontUnderline
                    // true.
                    if (drarinixAnnoNoteFontDetails.DRARINIX_PMIText_IsInclined == 1 && drarinixAnnoNoteFontDetails.DRARINIX_PMIText_IsBold == 1)
                    {
                        fontStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
                    }
                    else
                    {
                        if (drarinixAnnoNoteFontDetails.DRARINIX_PMIText_IsBold == 1)
                        {
                            fontStyle = System.Drawing.FontStyle.Bold;
                        }
                        if (drarinixAnnoNoteFontDetails.DRARINIX_PMIText_IsInclined == 1)
                        {
                            fontStyle = System.Drawing.FontStyle.Italic;
                        }
                    }
                    if (drarinixAnnoNoteFontDetails.DRARINIX_PMIText_IsUnderlined == 1)
                    {
                        fontStyle |= System.Drawing.FontStyle.Underline;
                    }
                }

                // A font is created only with a non-empty name and a positive size. Otherwise the
                // field stays null and the method returns null, so a later call tries again.
                if (fontName != System.String.Empty && fontPointSizeDouble > 0)
                {
                    UnifiedInterop.DRARINIXColor fontCurColor = GetColor();
                    DRARINIXFontHandler GLFont = new DRARINIXFontHandler(fontName, fontPointSizeDouble, fontStyle, fontUnderline);
                    // The unit factor comes from the first tree node's parent file, so that node
                    // must be a PMIItemNode under a FileItemNode.
                    FileItemNode parentFileNode = (this.TreeNodes[0] as PMIItemNode).Parent as FileItemNode;
                    GLFont.SetUnitConversionFactor(DRARINIX.EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(parentFileNode.GetFileUnit()));
                    // The colour channels are passed as floats, with an alpha of 1.
                    GLFont.SetDisplayColor(new float[] { (float)fontCurColor.Red, (float)fontCurColor.Green, (float)fontCurColor.Blue, 1.0F });
                    m_cDispFontHandle = GLFont;
                }
            }
            return m_cDispFontHandle;
        }

        unsafe private void CreatePolyLineDataNode(ref XmlNode PolyLineDataNode, XmlDocument detailinfoDoc, ESCCEPolylineData drariNixPolylineData)
        {
            // The dimension and the two lengths are attributes. Types, indices and coordinates
            // become the POLYTYPES, PRIMEINDICES and POLYLINES children, which are appended even
            // when empty.
            XmlAttribute PolyDimension = detailinfoDoc.CreateAttribute("PolyDimension");
            PolyDimension.Value = drariNixPolylineData.PolyDimension.ToString();
            PolyLineDataNode.Attributes.Append(PolyDimension);

            XmlAttribute PrimIndexLength = detailinfoDoc.CreateAttribute("primIndexLength");
            PrimIndexLength.Value = drariNixPolylineData.PrimIndexLength.ToString();
            PolyLineDataNode.Attributes.Append(PrimIndexLength);

            XmlAttribute PolyTypesLength = detailinfoDoc.CreateAttribute("PolyTypesLength");
            PolyTypesLength.Value = drariNixPolylineData.PolyTypesLength.ToString();
            PolyLineDataNode.Attributes.Append(PolyTypesLength);

            XmlNode PolyTypes = detailinfoDoc.CreateNode(XmlNodeType.Element, "POLYTYPES", null);
            // When PolyTypes is non-null, it must hold PolyTypesLength entries.
            if (drariNixPolylineData.PolyTypes != null)
            {
                XmlAttribute[] PolyTypesAttribute = new XmlAttribute[drariNixPolylineData.PolyTypesLength];

                for (int i = 0; i < drariNixPolylineData.PolyTypesLength; i++)
                {
                    PolyTypesAttribute[i] = detailinfoDoc.CreateAttribute("PolyTypes_" + i.ToString());
                    PolyTypesAttribute[i].Value = drariNixPolylineData.PolyTypes[i].ToString();
                    PolyTypes.Attributes.Append(PolyTypesAttribute[i]);
                }
            }
            PolyLineDataNode.AppendChild(PolyTypes);

            XmlNode PrimeIndices = detailinfoDoc.CreateNode(XmlNodeType.Element, "PRIMEINDICES", null);
            // Prime index attributes are written only when there is a buffer and a positive
            // length.
            if (drariNixPolylineData.PrimeIndices != null && drariNixPolylineData.PrimIndexLength > 0)
            {
                XmlAttribute[] IndicesAttribute = new XmlAttribute[drariNixPolylineData.PrimIndexLength];
                for (int i = 0; i < drariNixPolylineData.PrimIndexLength; i++)
                {
                    IndicesAttribute[i] = detailinfoDoc.CreateAttribute("PrimeIndices_" + i.ToString());
                    IndicesAttribute[i].Value = drariNixPolylineData.PrimeIndices[i].ToString();
                    PrimeIndices.Attributes.Append(IndicesAttribute[i]);
                }
            }
            PolyLineDataNode.AppendChild(PrimeIndices);

            XmlNode PolyLines = detailinfoDoc.CreateNode(XmlNodeType.Element, "POLYLINES", null);
            if (drariNixPolylineData.PolyLines != null && drariNixPolylineData.PolyDimension > 0)
            {
                // The number of coordinates is the last prime index times the dimension; for
                // example, a last index of 4 and a dimension of 3 give 12 PolyLines_i attributes.
                // This reads PrimeIndices at PrimIndexLength - 1, so the prime indices must be
                // present with a positive length whenever PolyLines is set.
                int polyLinesNos = drariNixPolylineData.PrimeIndices[drariNixPolylineData.PrimIndexLength - 1] * drariNixPolylineData.PolyDimension;
                XmlAttribute[] polyLineAttrib = new XmlAttribute[polyLinesNos];
                for (int i = 0; i < polyLinesNos; i++)
                {
                    polyLineAttrib[i] = detailinfoDoc.CreateAttribute("PolyLines_" + i.ToString());
                    polyLineAttrib[i].Value = drariNixPolylineData.PolyLines[i].ToString();
                    PolyLines.Attributes.Append(polyLineAttrib[i]);
                }
            }
            PolyLineDataNode.AppendChild(PolyLines);
        }

        private void CreateCoOrdinateSystemNode(ESCCECoOrdinateSystem drarinixCoOrdinate, ref XmlNode CoordinateSystemNode, XmlDocument detailinfoDoc)
        {
            // UserLabel comes first, then UserSymbol. GetCoordinateSystemData reads UserLabel and
            // takes the very next attribute as its symbol, so these two appends must stay adjacent
            // and in this order.
            XmlAttribute UserLabel = detailinfoDoc.CreateAttribute("UserLabel");
            UserLabel.Value = drarinixCoOrdinate.UserLabel.ToString();
            CoordinateSystemNode.Attributes.Append(UserLabel);
            XmlAttribute UserSymbol = detailinfoDoc.CreateAttribute("UserSymbol");
            UserSymbol.Value = drarinixCoOrdinate.UserLabel.ToSymbolArray();
            CoordinateSystemNode.Attributes.Append(UserSymbol);

            XmlNode CoordSys = detailinfoDoc.CreateNode(XmlNodeType.Element, "CoordSys", null);
            // Each coordinate-system value becomes a CoordSys_i attribute of the CoordSys child,
            // and the reader takes them by position.
            if (drarinixCoOrdinate.CoordSys != null && drarinixCoOrdinate.CoordSys.Length > 0)
            {
                XmlAttribute[] csAttribute = new XmlAttribute[drarinixCoOrdinate.CoordSys.Length];
                for (int i = 0; i < drarinixCoOrdinate.CoordSys.Length; i++)
                {
                    csAttribute[i] = detailinfoDoc.CreateAttribute("CoordSys_" + i.ToString());
                    csAttribute[i].Value = drarinixCoOrdinate.CoordSys[i].ToString();
                    CoordSys.Attributes.Append(csAttribute[i]);
                }
            }
            CoordinateSystemNode.AppendChild(CoordSys);
        }

        private void CreateAttribReferenceNode(ESCCEAttribReference AttribReference, ref XmlNode AttribRefNode, XmlDocument detailinfoDoc)
        {
            // As for coordinate systems, UserSymbol must directly follow UserLabel for
            // GetAttribReferenceData to pair them.
            XmlAttribute UserLabel = detailinfoDoc.CreateAttribute("UserLabel");
            UserLabel.Value = AttribReference.UserLabel.ToString();
            AttribRefNode.Attributes.Append(UserLabel);

            XmlAttribute UserSymbol = detailinfoDoc.CreateAttribute("UserSymbol");
            UserSymbol.Value = AttribReference.UserLabel.ToSymbolArray();
            AttribRefNode.Attributes.Append(UserSymbol);

            XmlAttribute CADType = detailinfoDoc.CreateAttribute("CADType");
            CADType.Value = AttribReference.CADType.ToString();
            AttribRefNode.Attributes.Append(CADType);

            XmlNode PolyLine = detailinfoDoc.CreateNode(XmlNodeType.Element, "POLYLINEDATANODE", null);
            // The polyline data goes into a POLYLINEDATANODE child, which GetAttribReferenceData
            // passes to GetPolyLineData.
            CreatePolyLineDataNode(ref PolyLine, detailinfoDoc, AttribReference.PolyData);
            AttribRefNode.AppendChild(PolyLine);
        }

        /// <summary>
        /// Functions to convert the PMI Sub-types to string and vice versa
        /// </summary>
        /// 
        string GetPMISubTypeAsString(Object PMIDataObject)
        {
            // The result depends on the object's current subtype and the argument's runtime type
            // together. A mismatch, or a subtype without a case (CSys, Axis, Planes, Points,
            // Not_Defined, DRARINIX_DATASUBTYPE_OTHER), gives null. For example, with subtype
            // Datum an ESCCEGenericPMIAnnotation argument yields Datum, while an
            // ESCCEGenericPMIDimension argument yields null.
            string pmiSubType = null;
            switch (GetEsDataSubtype())
            {
                case UnifiedInterop.ESDATASUBTYPE.AnnotationNote:
                    if (PMIDataObject is ESCCEGenericPMIAnnotation)
                    {
                        pmiSubType = "AnnotationNote";
                    }
                    break;
                case UnifiedInterop.ESDATASUBTYPE.Roughness:
                    if (PMIDataObject is ESCCEGenericPMIRoughness)
                    {
                        pmiSubType = "Roughness";
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Datum:
                    // Datum and DatumTarget also accept the annotation type. The datum writer puts
                    // an embedded annotation through the annotation writer, which asks for a name
                    // with an annotation argument.
                    if (PMIDataObject is ESCCEGenericPMIAnnotation || PMIDataObject is ESCCEGenericPMIDatum)
                    {
                        pmiSubType = "Datum";
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.DatumTarget:
                    if (PMIDataObject is ESCCEGenericPMIAnnotation || PMIDataObject is ESCCEGenericPMIDatum)
                    {
                        pmiSubType = "DatumTarget";
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.Dimension:
                    if (PMIDataObject is ESCCEGenericPMIDimension)
                    {
                        pmiSubType = "Dimension";
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.AnnotationNotePolyline:
                    if (PMIDataObject is ESCCEPMIPolylineData)
                    {
                        pmiSubType = "AnnotationNotePolyline";
                    }
                    break;

                case UnifiedInterop.ESDATASUBTYPE.DimensionPolyline:
                    if (PMIDataObject is ESCCEPMIPolylineData)
                    {
                        pmiSubType = "DimensionPolyline";
                    }
                    break;
            }
            return pmiSubType;
        }

        UnifiedInterop.ESDATASUBTYPE GetEsDataSubTypeFromPMIString(string pmiDetails)
        {
            // Maps the five names the writers produce back to subtypes. Any other text, null
            // included, gives AnnotationNote.
            UnifiedInterop.ESDATASUBTYPE pmiSubType = UnifiedInterop.ESDATASUBTYPE.AnnotationNote;
            switch (pmiDetails)
            {
                case "AnnotationNote":
                    pmiSubType = UnifiedInterop.ESDATASUBTYPE.AnnotationNote;
                    break;

                case "Dimension":
                    pmiSubType = UnifiedInterop.ESDATASUBTYPE.Dimension;
                    break;

                case "Roughness":
                    pmiSubType = UnifiedInterop.ESDATASUBTYPE.Roughness;
                    break;

                case "Datum":
                    pmiSubType = UnifiedInterop.ESDATASUBTYPE.Datum;
                    break;

                case "DatumTarget":
                    pmiSubType = UnifiedInterop.ESDATASUBTYPE.DatumTarget;
                    break;
            }

            return pmiSubType;
        }

        private ESCCEGenericPMIDimension GetGenericPMIDimensionData(XmlNode drarinixDimensionNode)
        {
            int i = 0;
            // Starts from a default dimension and fills only what the node provides; a null node
            // returns that default unchanged.
            ESCCEGenericPMIDimension drarinixDimensionData = new ESCCEGenericPMIDimension();
            if (drarinixDimensionNode != null)
            {
                XmlAttributeCollection drarinixDimensionAttrib = drarinixDimensionNode.Attributes;
                for (i = 0; i < drarinixDimensionAttrib.Count; i++)
                {
                    // Attribute names are matched exactly, and unknown attributes are ignored.
                    switch (drarinixDimensionAttrib[i].Name)
                    {
                        case "PMIDimensionID":
                            drarinixDimensionData.DimensionID = Convert.ToInt32(drarinixDimensionAttrib[i].Value);
                            break;

                        case "PMISubType":
                            // Subtype names outside the five known ones read back as
                            // AnnotationNote.
                            drarinixDimensionData.PMIType = GetEsDataSubTypeFromPMIString(drarinixDimensionAttrib[i].Value);
                            break;

                        case "DimensionType":
                            drarinixDimensionData.DimensionType = (UnifiedInterop.DRARINIX_DIMENSION_TYPE)Convert.ToInt32(drarinixDimensionAttrib[i].Value);
                            break;
                    }
                }

                // get view plane details
                XmlNode drarinixViewPlaneNode = drarinixDimensionNode.SelectSingleNode("ViewPlaneDetail");
                // Passed by ref, so the view plane array and the normal flag are written straight
                // into the structure. A missing ViewPlaneDetail leaves both as they were.
                GetPMITextViewPlaneDetail(drarinixViewPlaneNode, ref drarinixDimensionData.DimensionPlane, ref drarinixDimensionData.IsViewNormal);

                // get dimension info node
                XmlNode drarinixDimInfoNode = drarinixDimensionNode.SelectSingleNode("DRARINIXDimensionInfo");
                if (drarinixDimInfoNode != null)
                {
                    drarinixDimensionData.DimensionInfo = GetDimensionInfo(drarinixDimInfoNode);
                }
            }
            return drarinixDimensionData;
        }

        private ESCCEDimensionInfo GetDimensionInfo(XmlNode DimensionInfoNode)
        {
            // Each part is parsed only when its child element exists; missing parts keep their
            // default-constructed value.
            ESCCEDimensionInfo drariNixDimensionInfo = new ESCCEDimensionInfo();

            if (DimensionInfoNode != null)
            {
                // read the dimension info attributes
                XmlAttributeCollection dimensionInfoColl = DimensionInfoNode.Attributes;
                for (int i = 0; i < dimensionInfoColl.Count; i++)
                {
                    switch (dimensionInfoColl[i].Name)
                    {
                        case "DRARINIXDimensionTextDualPosition":
                            // The stored integer is cast back to the dual-position enum.
                            drariNixDimensionInfo.drarinixDimensionTextDualPos = (UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION)Convert.ToInt32(dimensionInfoColl[i].Value);
                            break;
                    }
                }

                // Main Text
                XmlNode drarinixDimensionTextNode = DimensionInfoNode.SelectSingleNode("DRARINIXDimMainText");
                if (drarinixDimensionTextNode != null)
                {
                    drariNixDimensionInfo.drarinixDimMainText = GetDimensionInfoTextDetail(drarinixDimensionTextNode);
                }

                // Dual Text
                XmlNode drarinixDimensionDualTextNode = DimensionInfoNode.SelectSingleNode("DRARINIXDimDualText");
                if (drarinixDimensionDualTextNode != null)
                {
                    drariNixDimensionInfo.drarinixDimDualText = GetDimensionInfoTextDetail(drarinixDimensionDualTextNode);
                }

                // Main Text Tolerence
                XmlNode drarinixDimensionTextTolNode = DimensionInfoNode.SelectSingleNode("DRARINIXDimMainTextTol");
                if (drarinixDimensionTextTolNode != null)
                {
                    drariNixDimensionInfo.drarinixDimMainTol = GetDimensionInfoTolerenceDetail(drarinixDimensionTextTolNode);
                }

                // Dual text Tolerence
                XmlNode drarinixDimensionDualTextTolNode = DimensionInfoNode.SelectSingleNode("DRARINIXDimDualTextTol");
                if (drarinixDimensionDualTextTolNode != null)
                {
                    drariNixDimensionInfo.drarinixDimDualTol = GetDimensionInfoTolerenceDetail(drarinixDimensionDualTextTolNode);
                }

                // Dimension lines
                XmlNode drarinixDimensionLineDetailNode = DimensionInfoNode.SelectSingleNode("DRARINIXDimLineDetail");
                if (drarinixDimensionLineDetailNode != null)
                {
                    drariNixDimensionInfo.drarinixDimLineDetail = GetDimensionInfoLineDetail(drarinixDimensionLineDetailNode);
                }

                // Extension Lines
                XmlNode drarinixDimensionExtLineDetailNode = DimensionInfoNode.SelectSingleNode("DRARINIXDimExtensionLineDetail");
                if (drarinixDimensionExtLineDetailNode != null)
                {
                    drariNixDimensionInfo.drarinixDimExtensionLineDetail = GetDimensionExtLineDetail(drarinixDimensionExtLineDetailNode);
                }

            }
            return drariNixDimensionInfo;
        }

        private ESCCEDimensionTextFormat GetDimensionTextFormatData(XmlNode drarinixDimensionTextFormat)
        {
            // Missing attributes keep their default values; DisplayUnit is cast back from its
            // stored integer.
            ESCCEDimensionTextFormat eSCCEDimensionTextFormat = new ESCCEDimensionTextFormat();

            if (drarinixDimensionTextFormat != null)
            {
                XmlAttributeCollection drarinixDimTextFormatAttributes = drarinixDimensionTextFormat.Attributes;
                for (int i = 0; i < drarinixDimTextFormatAttributes.Count; i++)
                {
                    switch (drarinixDimTextFormatAttributes[i].Name)
                    {
                        case "DisplayUnit":
                            eSCCEDimensionTextFormat.DimDisplayUnit = (UnifiedInterop.DIMTEXT_DISP_UNIT)Convert.ToInt32(drarinixDimTextFormatAttributes[i].Value);
                            break;
                        case "IsDecimal":
                            eSCCEDimensionTextFormat.IsDecimal = Convert.ToInt32(drarinixDimTextFormatAttributes[i].Value);
                            break;
                        case "PrecisionValue":
                            eSCCEDimensionTextFormat.PrecisionValue = Convert.ToDouble(drarinixDimTextFormatAttributes[i].Value);
                            break;
                        case "AngleDisplayFactor":
                            eSCCEDimensionTextFormat.AngleDisplayFactor = Convert.ToInt32(drarinixDimTextFormatAttributes[i].Value);
                            break;
                    }
                }
            }
            return eSCCEDimensionTextFormat;
        }

        private ESCCEDimensionExtensionLineInfo GetDimensionExtLineDetail(XmlNode drarinixDimensionExtLineDetailNode)
        {
            // Thickness and slant are attributes; both extension lines and the funnel are child
            // elements, parsed only when present.
            ESCCEDimensionExtensionLineInfo drariNixDimensionExtensionLineInfo = new ESCCEDimensionExtensionLineInfo();
            if (drarinixDimensionExtLineDetailNode != null)
            {
                XmlAttributeCollection drarinixDimExtLineAttrCollection = drarinixDimensionExtLineDetailNode.Attributes;
                for (int i = 0; i < drarinixDimExtLineAttrCollection.Count; i++)
                {
                    switch (drarinixDimExtLineAttrCollection[i].Name)
                    {
                        case "DimExtensionLineThickness":
                            drariNixDimensionExtensionLineInfo.drarinixDimExtLineThickness = Convert.ToDouble(drarinixDimExtLineAttrCollection[i].Value);
                            break;
                        case "DimExtensionLineSlant":
                            drariNixDimensionExtensionLineInfo.drarinixDimExtLineSlant = Convert.ToDouble(drarinixDimExtLineAttrCollection[i].Value);
                            break;
                    }
                }

                XmlNode drarinixDimFirstExtLineNode = drarinixDimensionExtLineDetailNode.SelectSingleNode("DimensionFirstExtLine");
                if (drarinixDimFirstExtLineNode != null)
                {
                    drariNixDimensionExtensionLineInfo.drarinixDimFirstExtLine = GetDimensionExtensionDetails(drarinixDimFirstExtLineNode);
                }

                XmlNode drarinixDimSecondExtLineNode = drarinixDimensionExtLineDetailNode.SelectSingleNode("DimensionSecondExtLine");
                if (drarinixDimSecondExtLineNode != null)
                {
                    drariNixDimensionExtensionLineInfo.drarinixDimSecondExtLine = GetDimensionExtensionDetails(drarinixDimSecondExtLineNode);
                }

                XmlNode drarinixDimFunnelExtLineNode = drarinixDimensionExtLineDetailNode.SelectSingleNode("DimensionFunnelExtLine");
                if (drarinixDimFunnelExtLineNode != null)
                {
                    drariNixDimensionExtensionLineInfo.drarinixDimeExtFunnel = GetDimensionFunnelExtLine(drarinixDimFunnelExtLineNode);
                }
            }
            return drariNixDimensionExtensionLineInfo;
        }

        private ESCCEExtensionFunnel GetDimensionFunnelExtLine(XmlNode DimensionFunnelExtLineNode)
        {
            ESCCEExtensionFunnel drariNixExtensionFunnel = new ESCCEExtensionFunnel();

            if (DimensionFunnelExtLineNode != null)
            {
                XmlAttributeCollection dimExtFunnelAttrCol = DimensionFunnelExtLineNode.Attributes;
                // All six attributes are collected first, and the flag check below runs after the
                // loop, so it does not depend on attribute order.
                for (int i = 0; i < dimExtFunnelAttrCol.Count; i++)
                {
                    switch (dimExtFunnelAttrCol[i].Name)
                    {
                        case "HasFunnel":
                            drariNixExtensionFunnel.HasFunnel = Convert.ToInt32(dimExtFunnelAttrCol[i].Value);
                            break;
                        case "ExtensionFunnelHeight":
                            drariNixExtensionFunnel.drarinixExtFunnelHeight = Convert.ToDouble(dimExtFunnelAttrCol[i].Value);
                            break;
                        case "ExtensionFunnelAngle":
                            drariNixExtensionFunnel.drarinixExtFunnelAngle = Convert.ToDouble(dimExtFunnelAttrCol[i].Value);
                            break;
                        case "ExtensionFunnelWidth":
                            drariNixExtensionFunnel.drarinixExtFunnelWidth = Convert.ToDouble(dimExtFunnelAttrCol[i].Value);
                            break;
                        case "ExtensionFunnelMode":
                            drariNixExtensionFunnel.drarinixExtFunnelMode = Convert.ToInt32(dimExtFunnelAttrCol[i].Value);
                            break;
                        case "ExtensionFunnelSide":
                            drariNixExtensionFunnel.drarinixDimExtFunnelSide = (UnifiedInterop.DRARINIX_DIMENSION_FUNNEL_SIDE)Convert.ToInt32(dimExtFunnelAttrCol[i].Value);
                            break;
                    }
                }

                // without a funnel, clear the funnel parameters
                if (drariNixExtensionFunnel.HasFunnel == 0)
                {
                    drariNixExtensionFunnel.drarinixExtFunnelHeight = 0;
                    drariNixExtensionFunnel.drarinixExtFunnelAngle = 0;
                    drariNixExtensionFunnel.drarinixExtFunnelWidth = 0;
                    drariNixExtensionFunnel.drarinixExtFunnelMode = 0;
                    drariNixExtensionFunnel.drarinixDimExtFunnelSide =
                                    UnifiedInterop.DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_UNKNOWN;
                }

            }

            return drariNixExtensionFunnel;
        }

        unsafe private ESCCEDimensionLineInfo GetDimensionInfoLineDetail(XmlNode drarinixDimensionLineDetailNode)
        {
            int i = 0;
            ESCCEDimensionLineInfo drariNixDimensionLineInfo = new ESCCEDimensionLineInfo();
            if (drarinixDimensionLineDetailNode != null)
            {
                // The sector type and the prefix/suffix flag come from attributes; the end points,
                // centre point, representation and arrows come from child elements.
                XmlAttributeCollection drarinixDimensionLineDetailAttr = drarinixDimensionLineDetailNode.Attributes;
                for (i = 0; i < drarinixDimensionLineDetailAttr.Count; i++)
                {
                    switch (drarinixDimensionLineDetailAttr[i].Name)
                    {
                        case "DimensionLineSectorType":
                            drariNixDimensionLineInfo.DimSectorType = (UnifiedInterop.DRARINIX_DIMENSION_ANGLESECTOR)Convert.ToInt32(drarinixDimensionLineDetailAttr[i].Value);
                            break;

                        case "DimensionLineIsPrefixSuffixKnown":
                            drariNixDimensionLineInfo.IsPrefixSufixKnown = Convert.ToInt32(drarinixDimensionLineDetailAttr[i].Value);
                            break;
                    }
                }

                XmlNode dimLineDetailEndPointNode = drarinixDimensionLineDetailNode.SelectSingleNode("DimensionLineEndPoint");
                if (dimLineDetailEndPointNode != null)
                {
                    XmlAttributeCollection dimLineDetailEndPointAttr = dimLineDetailEndPointNode.Attributes;
                    for (i = 0; i < dimLineDetailEndPointAttr.Count; i++)
                    {
                        switch (dimLineDetailEndPointAttr[i].Name)
                        {
                            case "NoDimensionLinePoint":
                                drariNixDimensionLineInfo.NoDimensionPoint = Convert.ToInt32(dimLineDetailEndPointAttr[i].Value);
                                break;
                        }
                    }

                    // With a positive count, room for that many points is taken from unmanaged
                    // memory, and each ExtensionPoints_i child found is parsed into it. A count of
                    // zero or less sets DimEndPoints to null. This method frees nothing; the
                    // buffer belongs to the returned structure.
                    if (drariNixDimensionLineInfo.NoDimensionPoint > 0)
                    {
                        XmlNode[] eachEndPoint = new XmlNode[drariNixDimensionLineInfo.NoDimensionPoint];
                        UnifiedInterop.DRARINIX_Point[] dimPointArr = new UnifiedInterop.DRARINIX_Point[1];
                        // The buffer size is the marshalled size of one DRARINIX_Point, measured
                        // on the element of a one-element array, times the count; for example, 3
                        // points need three times that size.
                        int totDimLineMem = System.Runtime.InteropServices.Marshal.SizeOf(dimPointArr[0]) * drariNixDimensionLineInfo.NoDimensionPoint;
                        drariNixDimensionLineInfo.DimEndPoints = (ESCCE_Point*)System.Runtime.InteropServices.Marshal.AllocHGlobal(totDimLineMem).ToPointer();
                        for (i = 0; i < drariNixDimensionLineInfo.NoDimensionPoint; i++)
                        {
                            // Children missing from the XML are skipped, and their slot is not
                            // assigned.
                            eachEndPoint[i] = dimLineDetailEndPointNode.SelectSingleNode("ExtensionPoints_" + i.ToString());
                            if (eachEndPoint[i] != null)
                            {
                                drariNixDimensionLineInfo.DimEndPoints[i] = GetDRARINIXPointData(eachEndPoint[i]);
                            }
                        }
                        eachEndPoint = null;
                    }
                    else
                    {
                        drariNixDimensionLineInfo.DimEndPoints = null;
                    }
                }

                //Get the Dimension Center Point
                XmlNode dimLineCenPointNode = drarinixDimensionLineDetailNode.SelectSingleNode("DimensionLineCenterPoint");
                if (dimLineCenPointNode != null)
                {
                    drariNixDimensionLineInfo.DimCenterPoint = GetDRARINIXPointData(dimLineCenPointNode);
                }

                XmlNode drarinixDimensionLinePointDetailNode = drarinixDimensionLineDetailNode.SelectSingleNode("DimensionLineRepresentation");
                if (drarinixDimensionLinePointDetailNode != null)
                {
                    drariNixDimensionLineInfo.DimLineRepresentation = GetDimensionLineRepresentationDetails(drarinixDimensionLinePointDetailNode);
                }

                XmlNode drarinixDimensionPreFixArrowNode = drarinixDimensionLineDetailNode.SelectSingleNode("DimensionLinePrefixArrow");
                if (drarinixDimensionPreFixArrowNode != null)
                {
                    drariNixDimensionLineInfo.DimLinePreFixSideArrow = GetDimensionArrowDetails(drarinixDimensionPreFixArrowNode);
                }

                XmlNode drarinixDimensionSufFixArrowNode = drarinixDimensionLineDetailNode.SelectSingleNode("DimensionLineSuffixArrow");
                if (drarinixDimensionSufFixArrowNode != null)
                {
                    drariNixDimensionLineInfo.DimLineSufFixSideArrow = GetDimensionArrowDetails(drarinixDimensionSufFixArrowNode);
                }

            }
            return drariNixDimensionLineInfo;
        }

        private ESCCEDimensionLineRepresentation GetDimensionLineRepresentationDetails(XmlNode DimensionLineRepresent)
        {
            ESCCEDimensionLineRepresentation drariNixDimensionLineRepresentation = new ESCCEDimensionLineRepresentation();

            if (DimensionLineRepresent != null)
            {
                // Reads the representation flag and the three details. The reset that follows runs
                // after all attributes are read, so their order does not matter.
                XmlAttributeCollection attrCollDimLineRep = DimensionLineRepresent.Attributes;
                for (int i = 0; i < attrCollDimLineRep.Count; i++)
                {
                    switch (attrCollDimLineRep[i].Name)
                    {
                        case "HasDimensionLineRep":
                            drariNixDimensionLineRepresentation.HasDimensionLineRepresentation = Convert.ToInt32(attrCollDimLineRep[i].Value);
                            break;
                        case "DimensionLineRepLeaderAngle":
                            drariNixDimensionLineRepresentation.DimLineLeaderAngle = Convert.ToDouble(attrCollDimLineRep[i].Value);
                            break;
                        case "DimensionLineStyle":
                            drariNixDimensionLineRepresentation.DRARINIXDimLineStyle = (UnifiedInterop.DRARINIX_DIMENSION_LINE_STYLE)Convert.ToInt32(attrCollDimLineRep[i].Value);
                            break;
                        case "DimensionLineArrowType":
                            drariNixDimensionLineRepresentation.DRARINIXDimLineArrowType = (UnifiedInterop.DRARINIX_ARROW_TYPE)Convert.ToInt32(attrCollDimLineRep[i].Value);
                            break;
                    }
                }

                // without a representation, clear its parameters
                if (drariNixDimensionLineRepresentation.HasDimensionLineRepresentation == 0)
                {
                    drariNixDimensionLineRepresentation.DRARINIXDimLineArrowType = UnifiedInterop.DRARINIX_ARROW_TYPE.DRARINIX_MODELVIEWARROW_NONE;
                    drariNixDimensionLineRepresentation.DRARINIXDimLineStyle = UnifiedInterop.DRARINIX_DIMENSION_LINE_STYLE.DRARINIX_DIMENSION_LINE_STYLE_NONE;
                    drariNixDimensionLineRepresentation.DimLineLeaderAngle = 0;
                }
            }
            return drariNixDimensionLineRepresentation;
        }

        unsafe private ESCCEDimensionTolerenceInfo GetDimensionInfoTolerenceDetail(XmlNode drarinixDimensionTolNode)
        {
            int i = 0;
            ESCCEDimensionTolerenceInfo drariNixDimensionTolerenceInfo = new ESCCEDimensionTolerenceInfo();
            if (drarinixDimensionTolNode != null)
            {
                // The flag, the text line count and the tolerance type come from attributes.
                XmlAttributeCollection dimensionTol = drarinixDimensionTolNode.Attributes;
                for (i = 0; i < dimensionTol.Count; i++)
                {
                    switch (dimensionTol[i].Name)
                    {
                        case "DimensionHasTolerence":
                            drariNixDimensionTolerenceInfo.HasTolerence = Convert.ToInt32(dimensionTol[i].Value);
                            break;

                        case "DimensionTolNoText":
                            drariNixDimensionTolerenceInfo.NoTolTextLine = Convert.ToInt32(dimensionTol[i].Value);
                            break;

                        case "DimensionTolerenceType":
                            drariNixDimensionTolerenceInfo.DimTolType = (UnifiedInterop.DRARINIX_TOLERENCE_TYPE)Convert.ToInt32(dimensionTol[i].Value);
                            break;
                    }
                }

                // get Tolerence Value
                XmlNode drarinixDimensionTolValueNode = drarinixDimensionTolNode.SelectSingleNode("DimensionTolerenceValue");
                if (drarinixDimensionTolValueNode != null)
                {
                    XmlAttributeCollection tolValueAttrCollection = drarinixDimensionTolValueNode.Attributes;
                    // The value array is sized by the number of attributes. An attribute counts
                    // only if its name is DimensionTolerenceValue_ followed by its own position;
                    // otherwise that entry stays 0. For example, attributes _0 then _1 give two
                    // values, but a lone attribute named _1 gives {0}.
                    drariNixDimensionTolerenceInfo.TolerenceValue = new double[tolValueAttrCollection.Count];
                    for (i = 0; i < tolValueAttrCollection.Count; i++)
                    {
                        drariNixDimensionTolerenceInfo.TolerenceValue[i] = 0;
                        if (String.Compare(tolValueAttrCollection[i].Name, "DimensionTolerenceValue_" + i.ToString()) == 0)
                        {
                            drariNixDimensionTolerenceInfo.TolerenceValue[i] = Convert.ToDouble(tolValueAttrCollection[i].Value);
                        }
                    }
                }

                //get the tolerence text
                if (drariNixDimensionTolerenceInfo.NoTolTextLine > 0)
                {
                    // With a positive text line count, an unmanaged buffer of marshalled
                    // CCEPMITextData records is filled from the DimensionTolTextColl_i children.
                    // Entries whose child is missing are skipped.
                    XmlNode[] dimensionTolText = new XmlNode[drariNixDimensionTolerenceInfo.NoTolTextLine];
                    int tolTextSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.CCEPMITextData)) * drariNixDimensionTolerenceInfo.NoTolTextLine;
                    drariNixDimensionTolerenceInfo.TolTextLineCollection = (ESCCEPMITextData*)System.Runtime.InteropServices.Marshal.AllocHGlobal(tolTextSize).ToPointer();
                    for (i = 0; i < drariNixDimensionTolerenceInfo.NoTolTextLine; i++)
                    {
                        dimensionTolText[i] = drarinixDimensionTolNode.SelectSingleNode("DimensionTolTextColl_" + i.ToString());
                        if (dimensionTolText[i] != null)
                        {
                            drariNixDimensionTolerenceInfo.TolTextLineCollection[i] = GetGenericPMITextCollection(dimensionTolText[i]);
                        }
                    }
                    dimensionTolText = null;
                }
                else
                {
                    drariNixDimensionTolerenceInfo.TolTextLineCollection = null;
                }

                // without tolerance, clear the tolerance data
                if (drariNixDimensionTolerenceInfo.HasTolerence == 0)
                {
                    drariNixDimensionTolerenceInfo.NoTolTextLine = 0;
                    drariNixDimensionTolerenceInfo.TolTextLineCollection = null;
                    drariNixDimensionTolerenceInfo.DimTolType = UnifiedInterop.DRARINIX_TOLERENCE_TYPE.DRARINIX_TOLERENCE_NONE;
                    drariNixDimensionTolerenceInfo.TolerenceValue = null;
                }
            }
            return drariNixDimensionTolerenceInfo;
        }

        unsafe private ESCCEDimensionTextInfo GetDimensionInfoTextDetail(XmlNode drarinixDimensionTextNode)
        {
            int i = 0;
            ESCCEDimensionTextInfo drariNixDimensionTextInfo = new ESCCEDimensionTextInfo();

            if (drarinixDimensionTextNode != null)
            {
                // The text count and position flag come from attributes; the text collections,
                // frame detail and text format come from children.
                XmlAttributeCollection dimensionTextAttrib = drarinixDimensionTextNode.Attributes;
                for (i = 0; i < dimensionTextAttrib.Count; i++)
                {
                    switch (dimensionTextAttrib[i].Name)
                    {
                        case "DimensionNoText":
                            drariNixDimensionTextInfo.NoText = Convert.ToInt32(dimensionTextAttrib[i].Value);
                            break;

                        case "DimensionTextPosition":
                            drariNixDimensionTextInfo.DimTextPositionFlag = Convert.ToInt32(dimensionTextAttrib[i].Value);
                            break;
                    }
                }

                if (drariNixDimensionTextInfo.NoText > 0)
                {
                    XmlNode[] dimTextCollectionNode = new XmlNode[drariNixDimensionTextInfo.NoText];
                    // One marshalled CCEPMITextData per text is taken from unmanaged memory and
                    // filled from the DimensionTextColl_i children. With no text, the pointer is
                    // set to null.
                    int poscollSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.CCEPMITextData)) * drariNixDimensionTextInfo.NoText;
                    drariNixDimensionTextInfo.DimTextCollection = (ESCCEPMITextData*)System.Runtime.InteropServices.Marshal.AllocHGlobal(poscollSize).ToPointer();

                    for (i = 0; i < drariNixDimensionTextInfo.NoText; i++)
                    {
                        dimTextCollectionNode[i] = drarinixDimensionTextNode.SelectSingleNode("DimensionTextColl_" + i.ToString());
                        if (dimTextCollectionNode[i] != null)
                        {
                            drariNixDimensionTextInfo.DimTextCollection[i] = GetGenericPMITextCollection(dimTextCollectionNode[i]);
                        }
                    }
                    dimTextCollectionNode = null;
                }
                else
                {
                    drariNixDimensionTextInfo.DimTextCollection = null;
                }

                // get the frame detail
                XmlNode dimFrameDetail = drarinixDimensionTextNode.SelectSingleNode("DimensionTextFrameDetail");
                if (dimFrameDetail != null)
                {
                    drariNixDimensionTextInfo.DimFrameDet = GetDimensionTextFrameDetail(dimFrameDetail);
                }

                XmlNode drarinixDimTextFormatData = drarinixDimensionTextNode.SelectSingleNode("DRARINIXDimTextFormatData");
                if (drarinixDimTextFormatData != null)
                {
                    drariNixDimensionTextInfo.drarinixDimTextFormat = GetDimensionTextFormatData(drarinixDimTextFormatData);
                }
            }
            return drariNixDimensionTextInfo;
        }

        private ESCCEDimensionFrame GetDimensionTextFrameDetail(XmlNode DimensionTextFrameDetNode)
        {
            ESCCEDimensionFrame drariNixDimensionFrame = new ESCCEDimensionFrame();
            if (DimensionTextFrameDetNode != null)
            {
                XmlAttributeCollection cDAttrCollFrame = DimensionTextFrameDetNode.Attributes;
                // Reads the frame flag, the frame type and both detail values; the reset below
                // runs after all attributes are read.
                for (int i = 0; i < cDAttrCollFrame.Count; i++)
                {
                    switch (cDAttrCollFrame[i].Name)
                    {
                        case "DimensionTextHasFrame":
                            drariNixDimensionFrame.HasDimFrame = Convert.ToInt32(cDAttrCollFrame[i].Value);
                            break;

                        case "DimensionTextFrameType":
                            drariNixDimensionFrame.DimFrameType = (UnifiedInterop.DRARINIX_CALLOUT_TYPE)Convert.ToInt32(cDAttrCollFrame[i].Value);
                            break;

                        case "DimensionTextFrameDetail":
                            drariNixDimensionFrame.DimTextFrameDet = (UnifiedInterop.DRARINIX_DIMENSION_TEXTFRAME_DET)Convert.ToInt32(cDAttrCollFrame[i].Value);
                            break;

                        case "DimensionTextGroupDetail":
                            drariNixDimensionFrame.DimTextGroupDet = (UnifiedInterop.DRARINIX_DIMENSION_TEXTGROUP_DET)Convert.ToInt32(cDAttrCollFrame[i].Value);
                            break;
                    }
                }
                // without a frame, clear the frame parameters
                if (drariNixDimensionFrame.HasDimFrame == 0)
                {
                    drariNixDimensionFrame.DimFrameType = UnifiedInterop.DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_NONE;
                    drariNixDimensionFrame.DimTextFrameDet =
                                        UnifiedInterop.DRARINIX_DIMENSION_TEXTFRAME_DET.DRARINIX_DIMENSION_NOFRAME;
                    drariNixDimensionFrame.DimTextGroupDet =
                               UnifiedInterop.DRARINIX_DIMENSION_TEXTGROUP_DET.DRARINIX_DIMENSION_TEXTGROUP_NONE;
                }
            }
            return drariNixDimensionFrame;
        }

        unsafe private ESCCEExtensionLine GetDimensionExtensionDetails(XmlNode xmlNode)
        {
            int i = 0;
            ESCCEExtensionLine drariNixExtensionLine = new ESCCEExtensionLine();

            if (xmlNode != null)
            {
                // The flags, the association and the point count come from attributes.
                XmlAttributeCollection attrCollExtList = xmlNode.Attributes;
                for (i = 0; i < attrCollExtList.Count; i++)
                {
                    switch (attrCollExtList[i].Name)
                    {
                        case "IsVisible":
                            drariNixExtensionLine.IsVisible = Convert.ToInt32(attrCollExtList[i].Value);
                            break;
                        case "IsBlank":
                            drariNixExtensionLine.IsBlank = Convert.ToInt32(attrCollExtList[i].Value);
                            break;
                        case "IsOverRun":
                            drariNixExtensionLine.IsOverrun = Convert.ToInt32(attrCollExtList[i].Value);
                            break;
                        case "AssocationEntityType":
                            drariNixExtensionLine.AssocEntityType = (UnifiedInterop.ESDATASUBTYPE)Convert.ToInt32(attrCollExtList[i].Value);
                            break;
                        case "AssociationEntityId":
                            drariNixExtensionLine.AssocEntityID = Convert.ToInt32(attrCollExtList[i].Value);
                            break;
                        case "NoExtensionPoints":
                            drariNixExtensionLine.NoExtLinePoint = Convert.ToInt32(attrCollExtList[i].Value);
                            break;
                    }
                }
                // A positive point count allocates one marshalled DRARINIX_Point per point and
                // parses each ExtensionPoints_i child. A missing child is passed on as null, which
                // GetDRARINIXPointData turns into a default point.
                if (drariNixExtensionLine.NoExtLinePoint > 0)
                {
                    XmlNode[] eachExtPoint = new XmlNode[drariNixExtensionLine.NoExtLinePoint];
                    int totExtPointsMem = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIX_Point)) * drariNixExtensionLine.NoExtLinePoint;
                    drariNixExtensionLine.ExtLinePoints = (ESCCE_Point*)System.Runtime.InteropServices.Marshal.AllocHGlobal(totExtPointsMem).ToPointer();
                    for (i = 0; i < drariNixExtensionLine.NoExtLinePoint; i++)
                    {
                        eachExtPoint[i] = xmlNode.SelectSingleNode("ExtensionPoints_" + i.ToString());
                        drariNixExtensionLine.ExtLinePoints[i] = GetDRARINIXPointData(eachExtPoint[i]);
                    }
                    eachExtPoint = null;
                }
            }
            return drariNixExtensionLine;
        }

        unsafe private ESCCEArrowDetails GetDimensionArrowDetails(XmlNode xmlNode)
        {
            int i = 0;
            ESCCEArrowDetails drariNixArrowDetails = new ESCCEArrowDetails();

            if (xmlNode != null)
            {
                XmlAttributeCollection attrCollArrowDetail = xmlNode.Attributes;
                // The arrow type is cast back from its stored integer; angles and sizes are parsed
                // as doubles.
                for (i = 0; i < attrCollArrowDetail.Count; i++)
                {
                    switch (attrCollArrowDetail[i].Name)
                    {
                        case "ArrowType":
                            drariNixArrowDetails.ArrowType = (UnifiedInterop.DRARINIX_ARROW_TYPE)(Convert.ToInt32(attrCollArrowDetail[i].Value));
                            break;
                        case "ArrowAngle":
                            drariNixArrowDetails.Angle = Convert.ToDouble(attrCollArrowDetail[i].Value);
                            break;
                        case "ArrowIncludedAngle":
                            drariNixArrowDetails.IncludedAngle = Convert.ToDouble(attrCollArrowDetail[i].Value);
                            break;
                        case "ArrowHeight":
                            drariNixArrowDetails.Height = Convert.ToDouble(attrCollArrowDetail[i].Value);
                            break;
                        case "ArrowWidth":
                            drariNixArrowDetails.Width = Convert.ToDouble(attrCollArrowDetail[i].Value);
                            break;
                    }
                }

                XmlNode drarinixNode = xmlNode.SelectSingleNode("ArrowLocation");

                if (drarinixNode.InnerXml == "null")
                {
                    drariNixArrowDetails.location.DRARINIXNoPoints = 0;
                    drariNixArrowDetails.location.DRARINIXPointData = null;
                }

                // The location is parsed by GetDRARINIXPointData. For an element written as the
                // text null, that method finds no NoDRARINIXPoints attribute and no
                // DRARINIXPointData child, so the point count stays 0.
                drariNixArrowDetails.location = GetDRARINIXPointData(drarinixNode);
            }

            return drariNixArrowDetails;
        }

        unsafe private ESCCEGenericPMIRoughness GetGenericPMIRoughness(XmlNode drarinixRoughnessNode)
        {
            int i = 0;
            ESCCEGenericPMIRoughness drarinixPMIRoughness = new ESCCEGenericPMIRoughness();
            if (drarinixRoughnessNode != null)
            {
                XmlAttributeCollection RoughnessAttribColl = drarinixRoughnessNode.Attributes;
                // The subtype name and the inversion flag are the only attributes read from the
                // roughness element itself; everything else comes from named children.
                for (i = 0; i < RoughnessAttribColl.Count; i++)
                {
                    switch (RoughnessAttribColl[i].Name)
                    {
                        case "PMISubType":
                            // The subtype text maps back through GetEsDataSubTypeFromPMIString, so
                            // Roughness gives Roughness.
                            drarinixPMIRoughness.CCEPMI_PMIType = GetEsDataSubTypeFromPMIString(RoughnessAttribColl[i].Value);
                            break;
                        case "CCEPMIRoughnessIsInverted":
                            drarinixPMIRoughness.CCEPMI_IsRoughnessInverted = Convert.ToInt32(RoughnessAttribColl[i].Value);
                            break;
                    }
                }
                XmlNode associationNode = drarinixRoughnessNode.SelectSingleNode("PMIAssociation_Detail");
                if (associationNode != null)
                {
                    XmlAttributeCollection associationAttribColl = associationNode.Attributes;
                    for (i = 0; i < associationAttribColl.Count; i++)
                    {
                        switch (associationAttribColl[i].Name)
                        {
                            case "EntityType":
                                drarinixPMIRoughness.CCEPMI_Associated_EntityType = (UnifiedInterop.ESDATASUBTYPE)Convert.ToInt32(associationAttribColl[i].Value);
                                break;
                            case "EntityID":
                                // An empty EntityID text gives 0 instead of a conversion error.
                                if (associationAttribColl[i].Value.Length > 0)
                                {
                                    drarinixPMIRoughness.CCEPMI_Associated_EntityID = Convert.ToInt32(associationAttribColl[i].Value);
                                }
                                else
                                {
                                    drarinixPMIRoughness.CCEPMI_Associated_EntityID = 0;
                                }
                                break;
                        }
                    }
                }

                XmlNode viewPlaneNode = drarinixRoughnessNode.SelectSingleNode("PMITextViewPlaneDetail");
                // The view plane and normal flag are written by ref into the roughness structure.
                GetPMITextViewPlaneDetail(viewPlaneNode, ref drarinixPMIRoughness.CCEPMI_ViewPlane, ref drarinixPMIRoughness.CCEPMI_IsViewNormal);

                XmlNode drarinixTextDetailNode = drarinixRoughnessNode.SelectSingleNode("CCEPMIRoughnessTextDetail");
                if (drarinixTextDetailNode != null)
                {
                    XmlAttributeCollection drarinixTextDetailAttribColl = drarinixTextDetailNode.Attributes;
                    for (i = 0; i < drarinixTextDetailAttribColl.Count; i++)
                    {
                        switch (drarinixTextDetailAttribColl[i].Name)
                        {
                            case "AnchorPosition":
                                drarinixPMIRoughness.CCEPMI_Roughness_AnchorPosition = (UnifiedInterop.DRARINIX_CALLOUT_POSITION)Convert.ToInt32(drarinixTextDetailAttribColl[i].Value);
                                break;
                            case "RougnessSymbol":
                                drarinixPMIRoughness.CCEPMI_Roughness_Symbol = (UnifiedInterop.DRARINIX_ROUGHNESS_SYMBOL)Convert.ToInt32(drarinixTextDetailAttribColl[i].Value);
                                break;
                            case "RoughnessTextSurfaceLaySymbol":
                                drarinixPMIRoughness.CCEPMI_Roughness_SurfaceLaySymbol = (UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL)Convert.ToInt32(drarinixTextDetailAttribColl[i].Value);
                                break;
                        }
                    }

                    XmlNode AnchorPointNode = drarinixTextDetailNode.SelectSingleNode("RoughnessLocation");
                    if (AnchorPointNode != null)
                    {
                        // Room for three doubles: sizeof(double) × 1 × 3 = 24 bytes for X, Y and
                        // Z. The one-element array only supplies the factor 1.
                        double[] aPtr = new double[1];
                        int AnchorPointSize = sizeof(double) * aPtr.Length * 3;
                        aPtr = null;
                        // The anchor point buffer is unmanaged and belongs to the returned
                        // structure.
                        drarinixPMIRoughness.CCEPMI_Roughness_AnchorPoint = (double*)System.Runtime.InteropServices.Marshal.AllocHGlobal(AnchorPointSize).ToPointer();
                        XmlAttributeCollection anchorPointAttrCollection = AnchorPointNode.Attributes;
                        for (i = 0; i < anchorPointAttrCollection.Count; i++)
                        {
                            switch (anchorPointAttrCollection[i].Name)
                            {
                                case "X":
                                    drarinixPMIRoughness.CCEPMI_Roughness_AnchorPoint[0] = Convert.ToDouble(anchorPointAttrCollection[i].Value);
                                    break;
                                case "Y":
                                    drarinixPMIRoughness.CCEPMI_Roughness_AnchorPoint[1] = Convert.ToDouble(anchorPointAttrCollection[i].Value);
                                    break;
                                case "Z":
                                    drarinixPMIRoughness.CCEPMI_Roughness_AnchorPoint[2] = Convert.ToDouble(anchorPointAttrCollection[i].Value);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Without a RoughnessLocation child the anchor pointer is null, which
                        // CreateGenericPMIRoughnessNode checks before writing coordinates.
                        drarinixPMIRoughness.CCEPMI_Roughness_AnchorPoint = null;
                    }

                    XmlNode TextDirectionNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextDirection");
                    if (TextDirectionNode != null)
                    {
                        double[] tDir = new double[1];
                        int DirectionSize = sizeof(double) * tDir.Length * 3;
                        tDir = null;
                        drarinixPMIRoughness.CCEPMI_Roughness_Direction = (double*)System.Runtime.InteropServices.Marshal.AllocHGlobal(DirectionSize).ToPointer();
                        XmlAttributeCollection textDirectionAttrCollection = TextDirectionNode.Attributes;
                        for (i = 0; i < textDirectionAttrCollection.Count; i++)
                        {
                            switch (textDirectionAttrCollection[i].Name)
                            {
                                case "X":
                                    drarinixPMIRoughness.CCEPMI_Roughness_Direction[0] = Convert.ToDouble(textDirectionAttrCollection[i].Value);
                                    break;
                                case "Y":
                                    drarinixPMIRoughness.CCEPMI_Roughness_Direction[1] = Convert.ToDouble(textDirectionAttrCollection[i].Value);
                                    break;
                                case "Z":
                                    drarinixPMIRoughness.CCEPMI_Roughness_Direction[2] = Convert.ToDouble(textDirectionAttrCollection[i].Value);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Direction = null;
                    }

                    // Each text slot is parsed only if its child exists; missing slots keep their
                    // default.
                    XmlNode MaxLimitTextNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextMaximum");
                    if (MaxLimitTextNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_MaxLimit = GetPMITextInLineDetails(MaxLimitTextNode);
                    }

                    XmlNode MinLimitTextNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextMinimum");
                    if (MinLimitTextNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_MinLimit = GetPMITextInLineDetails(MinLimitTextNode);
                    }

                    XmlNode MachineAllowTextNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextMachiningAllowance");
                    if (MachineAllowTextNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_MachiningAllowance = GetPMITextInLineDetails(MachineAllowTextNode);
                    }

                    XmlNode TreatmentTextNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextTreatment");
                    if (TreatmentTextNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_Treatment = GetPMITextInLineDetails(TreatmentTextNode);
                    }

                    XmlNode UserDefTextNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextUserDefined");
                    if (UserDefTextNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_SurfaceLay_TextUserDefined = GetPMITextInLineDetails(UserDefTextNode);
                    }

                    XmlNode OtherTextNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextOther");
                    if (OtherTextNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_Other = GetPMITextInLineDetails(OtherTextNode);
                    }
                    XmlNode FisrtCutOfNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextFirstCutoff");
                    if (FisrtCutOfNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_FirstCutoff = GetPMITextInLineDetails(FisrtCutOfNode);
                    }

                    XmlNode SecondCutOfNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextSecondCutoff");
                    if (SecondCutOfNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_SecondCutoff = GetPMITextInLineDetails(SecondCutOfNode);
                    }

                    XmlNode RoughnessNode = drarinixTextDetailNode.SelectSingleNode("RoughnessTextRoughness");
                    if (RoughnessNode != null)
                    {
                        drarinixPMIRoughness.CCEPMI_Roughness_Text_Roughness = GetPMITextInLineDetails(RoughnessNode);
                    }
                }

                XmlNode LeaderTailDetailNode = drarinixRoughnessNode.SelectSingleNode("RoughnessLeaderDetail");
                if (LeaderTailDetailNode != null)
                {
                    XmlAttributeCollection LeaderTailAttribColl = LeaderTailDetailNode.Attributes;
                    for (i = 0; i < LeaderTailAttribColl.Count; i++)
                    {
                        switch (LeaderTailAttribColl[i].Name)
                        {
                            case "DRARINIXLeader_Position":
                                drarinixPMIRoughness.CCEPMI_LeaderPosition = (UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION)Convert.ToInt32(LeaderTailAttribColl[i].Value);
                                break;
                            case "DRARINIX_NoLeader":
                                drarinixPMIRoughness.CCEPMI_NoLeader = Convert.ToInt32(LeaderTailAttribColl[i].Value);
                                break;
                            case "DRARINIX_NoTail":
                                drarinixPMIRoughness.CCEPMI_NoTail = Convert.ToInt32(LeaderTailAttribColl[i].Value);
                                break;
                        }
                    }

                    //Leaders
                    XmlNode[] drarinixLeaderPoints = new XmlNode[drarinixPMIRoughness.CCEPMI_NoLeader];
                    // The leader buffer holds CCEPMI_NoLeader marshalled DRARINIXLeader records,
                    // each filled from LeaderDetail_i. A missing child gives a default leader from
                    // GetLeaderCollectionDetails.
                    int LeaderSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIXLeader)) * drarinixPMIRoughness.CCEPMI_NoLeader;
                    drarinixPMIRoughness.CCEPMI_Leader = (ESCCELeader*)System.Runtime.InteropServices.Marshal.AllocHGlobal(LeaderSize).ToPointer();
                    for (i = 0; i < drarinixPMIRoughness.CCEPMI_NoLeader; i++)
                    {
                        drarinixLeaderPoints[i] = LeaderTailDetailNode.SelectSingleNode("LeaderDetail_" + i.ToString());
                        drarinixPMIRoughness.CCEPMI_Leader[i] = GetLeaderCollectionDetails(drarinixLeaderPoints[i]);
                    }
                    drarinixLeaderPoints = null;

                    //Tails
                    XmlNode[] drarinixTailPoints = new XmlNode[drarinixPMIRoughness.CCEPMI_NoTail];
                    // Tails follow the same pattern, with DRARINIXTail records and TailDetail_i
                    // children.
                    int TailSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIXTail)) * drarinixPMIRoughness.CCEPMI_NoTail;
                    drarinixPMIRoughness.CCEPMI_Tail = (ESCCETail*)System.Runtime.InteropServices.Marshal.AllocHGlobal(TailSize).ToPointer();
                    for (i = 0; i < drarinixPMIRoughness.CCEPMI_NoTail; i++)
                    {
                        drarinixTailPoints[i] = LeaderTailDetailNode.SelectSingleNode("TailDetail_" + i.ToString());
                        drarinixPMIRoughness.CCEPMI_Tail[i] = GetTailCollectionDetails(drarinixTailPoints[i]);
                    }
                    drarinixTailPoints = null;
                }
            }
            return drarinixPMIRoughness;
        }

        unsafe private ESCCEPMITextInLine GetPMITextInLineDetails(XmlNode drarinixPMITextInLine)
        {
            int i = 0;
            ESCCEPMITextInLine PMITextInLine = new ESCCEPMITextInLine();
            // The count defaults to 0, so a node without CCEPMITextNoString yields no strings. The
            // node itself must not be null, since its attributes are read directly.
            PMITextInLine.CCEPMIText_NoString = 0;
            XmlAttributeCollection inLine = drarinixPMITextInLine.Attributes;
            for (i = 0; i < inLine.Count; i++)
            {
                if (inLine[i].Name == "CCEPMITextNoString")
                {
                    PMITextInLine.CCEPMIText_NoString = Convert.ToInt32(inLine[i].Value);
                }
            }
            XmlNode[] inLineNode = new XmlNode[PMITextInLine.CCEPMIText_NoString];
            // One marshalled CCEPMIText per string, each filled from CCEPMITextStringDetails_i. A
            // missing child gives a default string with the fallback font name.
            int StringDetailSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.CCEPMIText)) * PMITextInLine.CCEPMIText_NoString;
            PMITextInLine.CCEPMIText_StringCollection = (ESCCEPMIText*)System.Runtime.InteropServices.Marshal.AllocHGlobal(StringDetailSize).ToPointer();
            for (i = 0; i < PMITextInLine.CCEPMIText_NoString; i++)
            {
                inLineNode[i] = drarinixPMITextInLine.SelectSingleNode("CCEPMITextStringDetails_" + i.ToString());
                PMITextInLine.CCEPMIText_StringCollection[i] = GetPMITextStringDetails(inLineNode[i]);
            }
            inLineNode = null;
            return PMITextInLine;
        }

        unsafe private ESCCEGenericPMIDatum GetGenericPMIDatum(XmlNode drarinixGenericPMIDatumNode)
        {
            int i = 0;
            ESCCEGenericPMIDatum drarinixDatumData = new ESCCEGenericPMIDatum();
            if (drarinixGenericPMIDatumNode != null)
            {
                // The embedded annotation is parsed from DatumGeneric with the annotation reader.
                XmlNode drarinixGenericAnnoNode = drarinixGenericPMIDatumNode.SelectSingleNode("DatumGeneric");
                if (drarinixGenericAnnoNode != null)
                {
                    drarinixDatumData.DatumGeneric = GetGenericPMIAnnotationData(drarinixGenericAnnoNode);
                }

                XmlNode DatumLeaderCollNode = drarinixGenericPMIDatumNode.SelectSingleNode("PMIDatumLeaderCollection");
                if (DatumLeaderCollNode != null)
                {

                    XmlAttributeCollection LeaderPosAttribColl = DatumLeaderCollNode.Attributes;
                    // The leader position buffer is sized from the number of attributes, not from
                    // the embedded annotation's leader count. Values are taken by position and
                    // attribute names are ignored; for example, three attributes need three times
                    // the size of the enum in bytes.
                    int localSize = sizeof(UnifiedInterop.DRARINIX_CALLOUT_POSITION) * LeaderPosAttribColl.Count;
                    drarinixDatumData.DRARINIX_LeaderPosition = (UnifiedInterop.DRARINIX_CALLOUT_POSITION*)System.Runtime.InteropServices.Marshal.AllocHGlobal(localSize).ToPointer();
                    for (i = 0; i < LeaderPosAttribColl.Count; i++)
                    {
                        drarinixDatumData.DRARINIX_LeaderPosition[i] = (UnifiedInterop.DRARINIX_CALLOUT_POSITION)Convert.ToInt32(LeaderPosAttribColl[i].Value);
                    }
                }

                XmlNode DatumLowerTextNode = drarinixGenericPMIDatumNode.SelectSingleNode("PMIDatumLowerText");
                if (DatumLowerTextNode != null)
                {
                    XmlAttributeCollection DatumLowerTextAttribColl = DatumLowerTextNode.Attributes;
                    for (i = 0; i < DatumLowerTextAttribColl.Count; i++)
                    {
                        if (DatumLowerTextAttribColl[i].Name == "PMIDatumNoLowerText")
                        {
                            drarinixDatumData.CCEPMI_NoTextLineCollection_Lower = Convert.ToInt32(DatumLowerTextAttribColl[i].Value);
                        }
                    }
                    // Lower text collections are allocated and parsed only for a positive count;
                    // otherwise the pointer is null.
                    if (drarinixDatumData.CCEPMI_NoTextLineCollection_Lower > 0)
                    {
                        XmlNode[] drarinixGenericPMITextCollection = new XmlNode[drarinixDatumData.CCEPMI_NoTextLineCollection_Lower];
                        int localSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.CCEPMITextData)) * drarinixDatumData.CCEPMI_NoTextLineCollection_Lower;
                        drarinixDatumData.CCEPMI_TextLineCollection_Lower = (ESCCEPMITextData*)System.Runtime.InteropServices.Marshal.AllocHGlobal(localSize).ToPointer();

                        for (i = 0; i < drarinixDatumData.CCEPMI_NoTextLineCollection_Lower; i++)
                        {
                            drarinixGenericPMITextCollection[i] = DatumLowerTextNode.SelectSingleNode("PMIDatumLowerText_" + i.ToString());
                            if (drarinixGenericPMITextCollection[i] != null)
                            {
                                drarinixDatumData.CCEPMI_TextLineCollection_Lower[i] = GetGenericPMITextCollection(drarinixGenericPMITextCollection[i]);
                            }
                        }

                        drarinixGenericPMITextCollection = null;
                    }
                    else
                    {
                        drarinixDatumData.CCEPMI_TextLineCollection_Lower = null;
                    }
                }
            }
            return drarinixDatumData;
        }

        unsafe private ESCCEGenericPMIAnnotation GetGenericPMIAnnotationData(XmlNode drarinixGenericPMINode)
        {
            int i = 0;
            ESCCEGenericPMIAnnotation drarinixAnnotationData = new ESCCEGenericPMIAnnotation();
            if (drarinixGenericPMINode != null)
            {
                // Only PMISubType is read from the element's own attributes.
                XmlAttributeCollection drarinixGenericPMIAttrib = drarinixGenericPMINode.Attributes;
                for (i = 0; i < drarinixGenericPMIAttrib.Count; i++)
                {
                    if (drarinixGenericPMIAttrib[i].Name == "PMISubType")
                    {
                        drarinixAnnotationData.CCEPMI_PMIType = GetEsDataSubTypeFromPMIString(drarinixGenericPMIAttrib[i].Value);
                    }
                }

                XmlNode drarinixGenericAssocNode = drarinixGenericPMINode.SelectSingleNode("PMIAssociation_Detail");
                if (drarinixGenericAssocNode != null)
                {
                    XmlAttributeCollection attribcoll = drarinixGenericAssocNode.Attributes;
                    for (i = 0; i < attribcoll.Count; i++)
                    {
                        switch (attribcoll[i].Name)
                        {
                            case "EntityType":
                                drarinixAnnotationData.CCEPMI_Associated_EntityType = (UnifiedInterop.ESDATASUBTYPE)Convert.ToInt32(attribcoll[i].Value);
                                break;
                            case "EntityID":
                                if (attribcoll[i].Value.Length > 0)
                                {
                                    drarinixAnnotationData.CCEPMI_Associated_EntityID = Convert.ToInt32(attribcoll[i].Value);
                                }
                                else
                                {
                                    drarinixAnnotationData.CCEPMI_Associated_EntityID = 0;
                                }
                                break;
                        }
                    }
                }

                XmlNode drarinixGenericPMITextCollNode = drarinixGenericPMINode.SelectSingleNode("PMITextCollection");
                if (drarinixGenericPMITextCollNode != null)
                {
                    XmlAttributeCollection attribcoll = drarinixGenericPMITextCollNode.Attributes;
                    for (i = 0; i < attribcoll.Count; i++)
                    {
                        if (attribcoll[i].Name == "PMITextNoCollection")
                        {
                            drarinixAnnotationData.CCEPMI_NoTextLineCollection = Convert.ToInt32(attribcoll[i].Value);
                        }
                    }
                    // A positive collection count allocates one marshalled CCEPMITextData per
                    // collection and fills those whose PMITextCollection_i child exists. A count
                    // of zero sets the pointer to null.
                    if (drarinixAnnotationData.CCEPMI_NoTextLineCollection > 0)
                    {
                        XmlNode[] drarinixGenericPMITextCollection = new XmlNode[drarinixAnnotationData.CCEPMI_NoTextLineCollection];
                        int localSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.CCEPMITextData)) * drarinixAnnotationData.CCEPMI_NoTextLineCollection;
                        drarinixAnnotationData.CCEPMI_TextLineCollection = (ESCCEPMITextData*)System.Runtime.InteropServices.Marshal.AllocHGlobal(localSize).ToPointer();
                        for (i = 0; i < drarinixAnnotationData.CCEPMI_NoTextLineCollection; i++)
                        {
                            drarinixGenericPMITextCollection[i] = drarinixGenericPMITextCollNode.SelectSingleNode("PMITextCollection_" + i.ToString());
                            if (drarinixGenericPMITextCollection[i] != null)
                            {
                                drarinixAnnotationData.CCEPMI_TextLineCollection[i] = GetGenericPMITextCollection(drarinixGenericPMITextCollection[i]);
                            }
                        }
                        drarinixGenericPMITextCollection = null;
                    }
                    else
                    {
                        drarinixAnnotationData.CCEPMI_TextLineCollection = null;
                    }
                }

                XmlNode viewPlaneInfoNode = drarinixGenericPMINode.SelectSingleNode("PMITextViewPlaneDetail");
                GetPMITextViewPlaneDetail(viewPlaneInfoNode, ref drarinixAnnotationData.CCEPMI_ViewPlane, ref drarinixAnnotationData.CCEPMI_IsViewNormal);

                XmlNode drarinixGenericLeaderTailNode = drarinixGenericPMINode.SelectSingleNode("PMILeaderDetail");
                if (drarinixGenericLeaderTailNode != null)
                {
                    XmlAttributeCollection attribcoll = drarinixGenericLeaderTailNode.Attributes;
                    for (i = 0; i < attribcoll.Count; i++)
                    {
                        switch (attribcoll[i].Name)
                        {
                            case "DRARINIXLeader_Position":
                                drarinixAnnotationData.CCEPMI_LeaderPosition = (UnifiedInterop.DRARINIX_LEADERTAIL_POSIOTION)Convert.ToInt32(attribcoll[i].Value);
                                break;
                            case "DRARINIX_NoLeader":
                                drarinixAnnotationData.CCEPMI_NoLeader = Convert.ToInt32(attribcoll[i].Value);
                                break;
                            case "DRARINIX_NoTail":
                                drarinixAnnotationData.CCEPMI_NoTail = Convert.ToInt32(attribcoll[i].Value);
                                break;
                        }
                    }

                    //Leaders
                    XmlNode[] drarinixLeaderPoints = new XmlNode[drarinixAnnotationData.CCEPMI_NoLeader];
                    // Leaders and tails are read from PMILeaderDetail even when their counts are
                    // 0; the allocation size is then 0 and the loops do not run.
                    int LeaderSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIXLeader)) * drarinixAnnotationData.CCEPMI_NoLeader;
                    drarinixAnnotationData.CCEPMI_Leader = (ESCCELeader*)System.Runtime.InteropServices.Marshal.AllocHGlobal(LeaderSize).ToPointer();
                    for (i = 0; i < drarinixAnnotationData.CCEPMI_NoLeader; i++)
                    {
                        drarinixLeaderPoints[i] = drarinixGenericLeaderTailNode.SelectSingleNode("LeaderDetail_" + i.ToString());
                        drarinixAnnotationData.CCEPMI_Leader[i] = GetLeaderCollectionDetails(drarinixLeaderPoints[i]);
                    }
                    drarinixLeaderPoints = null;

                    //Tails
                    XmlNode[] drarinixTailPoints = new XmlNode[drarinixAnnotationData.CCEPMI_NoTail];
                    int TailSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIXTail)) * drarinixAnnotationData.CCEPMI_NoTail;
                    drarinixAnnotationData.CCEPMI_Tail = (ESCCETail*)System.Runtime.InteropServices.Marshal.AllocHGlobal(TailSize).ToPointer();
                    for (i = 0; i < drarinixAnnotationData.CCEPMI_NoTail; i++)
                    {
                        drarinixTailPoints[i] = drarinixGenericLeaderTailNode.SelectSingleNode("TailDetail_" + i.ToString());
                        drarinixAnnotationData.CCEPMI_Tail[i] = GetTailCollectionDetails(drarinixTailPoints[i]);
                    }
                    drarinixTailPoints = null;
                }
            }
            return drarinixAnnotationData;
        }

        private void GetPMITextViewPlaneDetail(XmlNode GenericPMIViewPlaneDetailNode, ref double[] ViewPlane, ref int IsViewNormal)
        {
            int i = 0;
            // A null detail node leaves both ref arguments untouched.
            if (GenericPMIViewPlaneDetailNode != null)
            {
                XmlAttributeCollection drarinixGenericPMIAttrib = GenericPMIViewPlaneDetailNode.Attributes;
                for (i = 0; i < drarinixGenericPMIAttrib.Count; i++)
                {
                    if (drarinixGenericPMIAttrib[i].Name == "PMITextIsViewNormal")
                    {
                        IsViewNormal = Convert.ToInt32(drarinixGenericPMIAttrib[i].Value);
                    }
                }

                XmlNode drarinixGenericViewPlaneNode = GenericPMIViewPlaneDetailNode.SelectSingleNode("PMITextViewPlane");
                if (drarinixGenericViewPlaneNode != null)
                {
                    XmlAttributeCollection VIewPlaneColl = drarinixGenericViewPlaneNode.Attributes;
                    // The plane array is sized by the attribute count and filled by position.
                    ViewPlane = new double[VIewPlaneColl.Count];
                    for (i = 0; i < VIewPlaneColl.Count; i++)
                    {
                        ViewPlane[i] = Convert.ToDouble(VIewPlaneColl[i].Value);
                    }
                }
                else
                {
                    // construct a default view plane
                    ViewPlane = new double[16];
                    for (int j = 0; j < 16; j++)
                    {
                        ViewPlane[j] = 0;
                    }
                    // Indices 0, 5, 10 and 15 are the diagonal of a 4×4 matrix stored row by row
                    // (row i, column i is entry i × 4 + i), so the default is the identity.
                    ViewPlane[0] = 1;
                    ViewPlane[5] = 1;
                    ViewPlane[10] = 1;
                    ViewPlane[15] = 1;
                }
            }
        }

        unsafe private ESCCETail GetTailCollectionDetails(XmlNode TailxmlNode)
        {
            int i = 0;
            ESCCETail drariNixTail = new ESCCETail();
            // Type and direction default to no tail, so a missing node or missing attributes give
            // an empty tail.
            drariNixTail.DRARINIXTail_Type = UnifiedInterop.DRARINIX_TAIL_TYPE.DRARINIX_NO_TAIL;
            drariNixTail.DRARINIXTail_Direction = UnifiedInterop.DRARINIX_TAIL_DIRECTION.DRARINIX_NO_TAIL_DIRECTION;
            if (TailxmlNode != null)
            {
                XmlAttributeCollection attrCollTailList = TailxmlNode.Attributes;
                for (i = 0; i < attrCollTailList.Count; i++)
                {
                    switch (attrCollTailList[i].Name)
                    {
                        case "NoTailPoints":
                            drariNixTail.DRARINIXTail_NoPoints = Convert.ToInt32(attrCollTailList[i].Value);
                            break;
                        case "TailType":
                            drariNixTail.DRARINIXTail_Type = (UnifiedInterop.DRARINIX_TAIL_TYPE)Convert.ToInt32(attrCollTailList[i].Value);
                            break;
                        case "TailDirection":
                            drariNixTail.DRARINIXTail_Direction = (UnifiedInterop.DRARINIX_TAIL_DIRECTION)Convert.ToInt32(attrCollTailList[i].Value);
                            break;
                    }
                }

                // Points are read only for a positive count.
                if (drariNixTail.DRARINIXTail_NoPoints > 0)
                {
                    XmlNode[] eachTailPoint = new XmlNode[drariNixTail.DRARINIXTail_NoPoints];
                    int totTailSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIX_Point)) * drariNixTail.DRARINIXTail_NoPoints;
                    drariNixTail.DRARINIXTail_PointCollection = (ESCCE_Point*)System.Runtime.InteropServices.Marshal.AllocHGlobal(totTailSize).ToPointer();
                    for (i = 0; i < drariNixTail.DRARINIXTail_NoPoints; i++)
                    {
                        eachTailPoint[i] = TailxmlNode.SelectSingleNode("TailPoints_" + i.ToString());
                        drariNixTail.DRARINIXTail_PointCollection[i] = GetDRARINIXPointData(eachTailPoint[i]);
                    }
                    eachTailPoint = null;
                }
            }
            return drariNixTail;
        }

        unsafe private ESCCELeader GetLeaderCollectionDetails(XmlNode LeaderxmlNode)
        {
            int i = 0;
            // A null node returns a default leader. Otherwise the count and arrow type are read,
            // and one DRARINIX_Point per point is allocated and filled from the LeaderPoints_i
            // children.
            ESCCELeader drariNixLeader = new ESCCELeader();
            if (LeaderxmlNode != null)
            {
                XmlAttributeCollection attrCollLeaderList = LeaderxmlNode.Attributes;
                for (i = 0; i < attrCollLeaderList.Count; i++)
                {
                    switch (attrCollLeaderList[i].Name)
                    {
                        case "NoLeaderPoints":
                            drariNixLeader.DRARINIXLeader_NoPoints = Convert.ToInt32(attrCollLeaderList[i].Value);
                            break;
                        case "LeaderArrowType":
                            drariNixLeader.DRARINIXLeader_ArrowType = (UnifiedInterop.DRARINIX_ARROW_TYPE)Convert.ToInt32(attrCollLeaderList[i].Value);
                            break;
                    }
                }
                XmlNode[] eachLeaderPoint = new XmlNode[drariNixLeader.DRARINIXLeader_NoPoints];
                int totLeaderPointsMem = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIX_Point)) * drariNixLeader.DRARINIXLeader_NoPoints;
                drariNixLeader.DRARINIXLeader_PointCollection = (ESCCE_Point*)System.Runtime.InteropServices.Marshal.AllocHGlobal(totLeaderPointsMem).ToPointer();
                for (i = 0; i < drariNixLeader.DRARINIXLeader_NoPoints; i++)
                {
                    eachLeaderPoint[i] = LeaderxmlNode.SelectSingleNode("LeaderPoints_" + i.ToString());
                    drariNixLeader.DRARINIXLeader_PointCollection[i] = GetDRARINIXPointData(eachLeaderPoint[i]);
                }
                eachLeaderPoint = null;
            }
            return drariNixLeader;
        }

        unsafe private ESCCE_Point GetDRARINIXPointData(XmlNode PointxmlNode)
        {
            int i = 0;
            // A null node returns a default point with nothing allocated.
            ESCCE_Point DRARINIXPoint = new ESCCE_Point();

            if (PointxmlNode != null)
            {
                XmlAttributeCollection DRARINIXPointAttrCollection = PointxmlNode.Attributes;
                for (i = 0; i < DRARINIXPointAttrCollection.Count; i++)
                {
                    if (DRARINIXPointAttrCollection[i].Name == "NoDRARINIXPoints")
                    {
                        DRARINIXPoint.DRARINIXNoPoints = Convert.ToInt32(DRARINIXPointAttrCollection[i].Value);
                    }
                }

                XmlNode DRARINIXPointData = PointxmlNode.SelectSingleNode("DRARINIXPointData");
                double[] allocSizeDummy = new double[1];
                // The buffer size is sizeof(double) × 1 × the point count; for example, a count of
                // 3 gives 24 bytes, enough for the X, Y and Z written next.
                int LeaderPointsMem = sizeof(double) * allocSizeDummy.Length * DRARINIXPoint.DRARINIXNoPoints;
                allocSizeDummy = null;

                DRARINIXPoint.DRARINIXPointData = (double*)System.Runtime.InteropServices.Marshal.AllocHGlobal(LeaderPointsMem).ToPointer();
                // Fills the first three doubles from the DRARINIXPointData child's X, Y and Z. A
                // missing child leaves the buffer unwritten.
                GetPointXMLNodeAttrib(DRARINIXPointData, ref DRARINIXPoint.DRARINIXPointData);
            }
            return DRARINIXPoint;
        }

        unsafe private void GetPointXMLNodeAttrib(XmlNode PointNode, ref double* PointData)
        {
            if (PointNode != null)
            {
                // Parses into a managed three-element array first, then copies its three values
                // into the unmanaged buffer, which must hold at least three doubles.
                double[] PointDataArray = new double[3];
                GetPointXMLNodeAttrib(PointNode, ref PointDataArray);
                PointData[0] = PointDataArray[0];
                PointData[1] = PointDataArray[1];
                PointData[2] = PointDataArray[2];
                PointDataArray = null;
            }
        }

        private void GetPointXMLNodeAttrib(XmlNode PointNode, ref double[] PointData)
        {
            if (PointNode != null)
            {
                // Coordinates are matched by the attribute names X, Y and Z, and missing ones keep
                // the array's current values. A node with no attributes replaces the caller's
                // array with null through the ref parameter.
                XmlAttributeCollection attrCollPointList = PointNode.Attributes;

                if (attrCollPointList.Count > 0)
                {
                    for (int i = 0; i < attrCollPointList.Count; i++)
                    {
                        switch (attrCollPointList[i].Name)
                        {
                            case "X":
                                PointData[0] = Convert.ToDouble(attrCollPointList[i].Value);
                                break;
                            case "Y":
                                PointData[1] = Convert.ToDouble(attrCollPointList[i].Value);
                                break;
                            case "Z":
                                PointData[2] = Convert.ToDouble(attrCollPointList[i].Value);
                                break;
                        }
                    }
                }
                else
                {
                    PointData = null;
                }
            }
        }

        unsafe private ESCCEPMITextData GetGenericPMITextCollection(XmlNode GenericPMITextDetailNode)
        {
            int i = 0;
            ESCCEPMITextData drarinixGenericPMITextCollection = new ESCCEPMITextData();
            if (GenericPMITextDetailNode != null)
            {
                // Everything lives under the PMITextDataDetails child; without it, the default
                // text collection is returned.
                XmlNode drarinixGenericPMITextDetailNode = GenericPMITextDetailNode.SelectSingleNode("PMITextDataDetails");
                if (drarinixGenericPMITextDetailNode != null)
                {
                    XmlAttributeCollection textDetailAttrib = drarinixGenericPMITextDetailNode.Attributes;
                    for (i = 0; i < textDetailAttrib.Count; i++)
                    {
                        switch (textDetailAttrib[i].Name)
                        {
                            case "PMITextCharSize":
                                drarinixGenericPMITextCollection.CCEPMIText_CharSize = Convert.ToDouble(textDetailAttrib[i].Value);
                                break;
                            case "PMITextCharHeight":
                                drarinixGenericPMITextCollection.CCEPMIText_CharHeight = Convert.ToDouble(textDetailAttrib[i].Value);
                                break;
                            case "PMITextLineSpacing":
                                drarinixGenericPMITextCollection.CCEPMIText_LineSpacing = Convert.ToDouble(textDetailAttrib[i].Value);
                                break;
                        }
                    }

                    XmlNode drarinixGenericPMICalloutDetailNode = drarinixGenericPMITextDetailNode.SelectSingleNode("PMITextCallOutDetails");
                    if (drarinixGenericPMICalloutDetailNode != null)
                    {
                        XmlAttributeCollection calloutDetailAttrib = drarinixGenericPMICalloutDetailNode.Attributes;
                        for (i = 0; i < calloutDetailAttrib.Count; i++)
                        {
                            switch (calloutDetailAttrib[i].Name)
                            {
                                case "PMITextCalloutType":
                                    // The callout type and position are cast back from their
                                    // stored integers.
                                    drarinixGenericPMITextCollection.DRARINIX_PMIText_CalloutType = (UnifiedInterop.DRARINIX_CALLOUT_TYPE)Convert.ToInt32(calloutDetailAttrib[i].Value);
                                    break;
                                case "PMITextCalloutPosition":
                                    drarinixGenericPMITextCollection.DRARINIX_PMIText_CalloutPosition = (UnifiedInterop.DRARINIX_CALLOUT_POSITION)Convert.ToInt32(calloutDetailAttrib[i].Value);
                                    break;
                            }
                        }
                    }

                    XmlNode drarinixGenericPMIinLineCollectionNode = drarinixGenericPMITextDetailNode.SelectSingleNode("PMITextDataInLineCollectionDetails");
                    if (drarinixGenericPMIinLineCollectionNode != null)
                    {
                        XmlAttributeCollection drarinixGenericPMIinLineCollectionNodeAttrib = drarinixGenericPMIinLineCollectionNode.Attributes;
                        for (i = 0; i < drarinixGenericPMIinLineCollectionNodeAttrib.Count; i++)
                        {
                            if (drarinixGenericPMIinLineCollectionNodeAttrib[i].Name == "PMITextNoLines")
                            {
                                drarinixGenericPMITextCollection.CCEPMIText_NoLInes = Convert.ToInt32(drarinixGenericPMIinLineCollectionNodeAttrib[i].Value);
                            }
                        }

                        // Once the inline collection element exists, one marshalled
                        // CCEPMITextInLine per line is allocated, with a size of 0 when the line
                        // count is 0.
                        XmlNode[] dataInLineNodes = new XmlNode[drarinixGenericPMITextCollection.CCEPMIText_NoLInes];
                        int inLineSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.CCEPMITextInLine)) * drarinixGenericPMITextCollection.CCEPMIText_NoLInes;
                        drarinixGenericPMITextCollection.CCEPMIText_DataInLineCollection = (ESCCEPMITextInLine*)System.Runtime.InteropServices.Marshal.AllocHGlobal(inLineSize).ToPointer();
                        for (i = 0; i < drarinixGenericPMITextCollection.CCEPMIText_NoLInes; i++)
                        {
                            // Each LineNumber_i child is parsed here inline, with the same logic
                            // as GetPMITextInLineDetails: a string count, then one CCEPMIText per
                            // CCEPMITextStringDetails_j child.
                            dataInLineNodes[i] = drarinixGenericPMIinLineCollectionNode.SelectSingleNode("LineNumber_" + i.ToString());
                            if (dataInLineNodes[i] != null)
                            {
                                XmlAttributeCollection dataInLineNodeAttrib = dataInLineNodes[i].Attributes;
                                for (int j = 0; j < dataInLineNodeAttrib.Count; j++)
                                {
                                    if (dataInLineNodeAttrib[j].Name == "CCEPMITextNoString")
                                    {
                                        drarinixGenericPMITextCollection.CCEPMIText_DataInLineCollection[i].CCEPMIText_NoString = Convert.ToInt32(dataInLineNodeAttrib[j].Value);
                                    }
                                }

                                XmlNode[] strCollectionNode = new XmlNode[drarinixGenericPMITextCollection.CCEPMIText_DataInLineCollection[i].CCEPMIText_NoString];
                                int inLineStringSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.CCEPMIText)) * drarinixGenericPMITextCollection.CCEPMIText_DataInLineCollection[i].CCEPMIText_NoString;
                                drarinixGenericPMITextCollection.CCEPMIText_DataInLineCollection[i].CCEPMIText_StringCollection = (ESCCEPMIText*)System.Runtime.InteropServices.Marshal.AllocHGlobal(inLineStringSize).ToPointer();
                                for (int j = 0; j < drarinixGenericPMITextCollection.CCEPMIText_DataInLineCollection[i].CCEPMIText_NoString; j++)
                                {
                                    strCollectionNode[j] = dataInLineNodes[i].SelectSingleNode("CCEPMITextStringDetails_" + j.ToString());
                                    drarinixGenericPMITextCollection.CCEPMIText_DataInLineCollection[i].CCEPMIText_StringCollection[j] = GetPMITextStringDetails(strCollectionNode[j]);
                                }
                                strCollectionNode = null;
                            }
                        }
                        dataInLineNodes = null;

                        // Location and direction are read from the inline collection element,
                        // where the writer put them. Each gets a three-double unmanaged buffer
                        // when its element exists.
                        XmlNode PointLocationNode = drarinixGenericPMIinLineCollectionNode.SelectSingleNode("PMITextLOcation");
                        if (PointLocationNode != null)
                        {
                            double[] PointLocationNodeDummy = new double[1];
                            // sizeof(double) × 1 × 3 = 24 bytes for X, Y and Z.
                            int LocationMem = sizeof(double) * PointLocationNodeDummy.Length * 3;
                            PointLocationNodeDummy = null;
                            drarinixGenericPMITextCollection.DRARINIX_PMIText_Location = (double*)System.Runtime.InteropServices.Marshal.AllocHGlobal(LocationMem).ToPointer();

                            XmlAttributeCollection LocationAttrib = PointLocationNode.Attributes;
                            for (i = 0; i < LocationAttrib.Count; i++)
                            {
                                switch (LocationAttrib[i].Name)
                                {
                                    case "X":
                                        drarinixGenericPMITextCollection.DRARINIX_PMIText_Location[0] = Convert.ToDouble(LocationAttrib[i].Value);
                                        break;
                                    case "Y":
                                        drarinixGenericPMITextCollection.DRARINIX_PMIText_Location[1] = Convert.ToDouble(LocationAttrib[i].Value);
                                        break;
                                    case "Z":
                                        drarinixGenericPMITextCollection.DRARINIX_PMIText_Location[2] = Convert.ToDouble(LocationAttrib[i].Value);
                                        break;
                                }
                            }
                        }

                        XmlNode pointDirectionNode = drarinixGenericPMIinLineCollectionNode.SelectSingleNode("PMITextDirection");
                        if (pointDirectionNode != null)
                        {
                            double[] pointDirectionNodeDummy = new double[1];
                            int PointDirMem = sizeof(double) * pointDirectionNodeDummy.Length * 3;
                            pointDirectionNodeDummy = null;
                            drarinixGenericPMITextCollection.DRARINIX_PMIText_Direction = (double*)System.Runtime.InteropServices.Marshal.AllocHGlobal(PointDirMem).ToPointer();

                            XmlAttributeCollection PointDirectionAttrib = pointDirectionNode.Attributes;
                            for (i = 0; i < PointDirectionAttrib.Count; i++)
                            {
                                switch (PointDirectionAttrib[i].Name)
                                {
                                    case "X":
                                        drarinixGenericPMITextCollection.DRARINIX_PMIText_Direction[0] = Convert.ToDouble(PointDirectionAttrib[i].Value);
                                        break;
                                    case "Y":
                                        drarinixGenericPMITextCollection.DRARINIX_PMIText_Direction[1] = Convert.ToDouble(PointDirectionAttrib[i].Value);
                                        break;
                                    case "Z":
                                        drarinixGenericPMITextCollection.DRARINIX_PMIText_Direction[2] = Convert.ToDouble(PointDirectionAttrib[i].Value);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            return drarinixGenericPMITextCollection;
        }

        unsafe private ESCCEPMIText GetPMITextStringDetails(XmlNode PMITextStringDetailNode)
        {
            ESCCEPMIText cCEPMIText = new ESCCEPMIText();
            if (PMITextStringDetailNode != null)
            {
                // Attributes are read by name, except that the label and the font name each use
                // the attribute right after them as their symbol form.
                XmlAttributeCollection PMITextStringDetailAttribs = PMITextStringDetailNode.Attributes;
                for (int i = 0; i < PMITextStringDetailAttribs.Count; i++)
                {
                    switch (PMITextStringDetailAttribs[i].Name)
                    {
                        case "PMITextFont":
                            cCEPMIText.DRARINIX_PMIText_Font = Convert.ToInt32(PMITextStringDetailAttribs[i].Value);
                            break;
                        case "PMITextSize":
                            cCEPMIText.DRARINIX_PMIText_Size = Convert.ToDouble(PMITextStringDetailAttribs[i].Value);
                            break;
                        case "PMITextIsUnderlined":
                            cCEPMIText.DRARINIX_PMIText_IsUnderlined = Convert.ToInt32(PMITextStringDetailAttribs[i].Value);
                            break;
                        case "PMITextisBold":
                            cCEPMIText.DRARINIX_PMIText_IsBold = Convert.ToInt32(PMITextStringDetailAttribs[i].Value);
                            break;
                        case "PMITextIsInclined":
                            cCEPMIText.DRARINIX_PMIText_IsInclined = Convert.ToInt32(PMITextStringDetailAttribs[i].Value);
                            break;
                        case "PMITextUserLabel":
                            // The label's symbol form is taken from the next attribute position,
                            // and i is advanced so that attribute is not processed again. The
                            // writer appends PMITextUserSymbol immediately after PMITextUserLabel
                            // to keep this pairing.
                            int dt = i;
                            int symbol = i + 1;
                            cCEPMIText.DRARINIX_PMIText_UserDataCollection = new ESUSERSTRING(PMITextStringDetailAttribs[dt].Value.ToString(), PMITextStringDetailAttribs[symbol].Value.ToString());
                            i++;
                            break;
                        case "PMITextFontNameString":
                            // The same pairing applies to the font name and its symbol attribute.
                            int ft = i;
                            int ftSymbol = i + 1;
                            cCEPMIText.DRARINIX_PMIText_FontName = new ESUSERSTRING(PMITextStringDetailAttribs[ft].Value.ToString(), PMITextStringDetailAttribs[ftSymbol].Value.ToString());
                            i++;
                            break;
                    }
                }
            }

            // fall back to a default font name when none is stored
            if (cCEPMIText.DRARINIX_PMIText_FontName.Length == 0 && cCEPMIText.DRARINIX_PMIText_FontName.StringData == null)
            {
                // The fallback applies only when both the length and the string data of the font
                // name are empty.
                cCEPMIText.DRARINIX_PMIText_FontName = new ESUSERSTRING("Arial", "11111");
            }
            return cCEPMIText;
        }

        unsafe private ESCCEPolylineData GetPolyLineData(XmlNode PolyLineDataNode)
        {
            ESCCEPolylineData drariNixPolylineData = new ESCCEPolylineData();

            if (PolyLineDataNode != null)
            {
                // The dimension and the two lengths come from attributes. Each buffer below is
                // filled only when its length is positive and its child exists.
                XmlAttributeCollection attribCollPoly = PolyLineDataNode.Attributes;
                for (int i = 0; i < attribCollPoly.Count; i++)
                {
                    XmlAttribute attribPoly = attribCollPoly[i];
                    switch (attribPoly.Name)
                    {
                        case "PolyDimension":
                            drariNixPolylineData.PolyDimension = Convert.ToInt32(attribPoly.Value);
                            break;
                        case "primIndexLength":
                            drariNixPolylineData.PrimIndexLength = Convert.ToInt32(attribPoly.Value);
                            break;
                        case "PolyTypesLength":
                            drariNixPolylineData.PolyTypesLength = Convert.ToInt32(attribPoly.Value);
                            break;
                    }
                }

                if (drariNixPolylineData.PrimIndexLength > 0)
                {
                    XmlNode primeIndicesNode = PolyLineDataNode.SelectSingleNode("PRIMEINDICES");
                    if (primeIndicesNode != null)
                    {
                        XmlAttributeCollection primeIndicesAttrColl = primeIndicesNode.Attributes;
                        // Two bytes per short index, sized by the number of attributes actually
                        // present rather than by PrimIndexLength; for example, four PrimeIndices_i
                        // attributes take 8 bytes. Values are taken by position.
                        System.IntPtr pRetPrimeIndicesPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(2 * primeIndicesAttrColl.Count);
                        drariNixPolylineData.PrimeIndices = (short*)pRetPrimeIndicesPtr.ToPointer();

                        for (int i = 0; i < primeIndicesAttrColl.Count; i++)
                        {
                            XmlAttribute primeIndicesAttr = primeIndicesAttrColl[i];
                            drariNixPolylineData.PrimeIndices[i] = Convert.ToInt16(primeIndicesAttr.Value);
                        }
                    }
                }

                if (drariNixPolylineData.PolyTypesLength > 0)
                {
                    XmlNode polyTypesNode = PolyLineDataNode.SelectSingleNode("POLYTYPES");
                    if (polyTypesNode != null)
                    {
                        XmlAttributeCollection polyTypesAttrColl = polyTypesNode.Attributes;
                        // Poly types use the same two-bytes-per-short sizing, counted from the
                        // attributes present.
                        System.IntPtr pRetPolyTypesPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(2 * polyTypesAttrColl.Count);
                        drariNixPolylineData.PolyTypes = (short*)pRetPolyTypesPtr.ToPointer();

                        for (int i = 0; i < polyTypesAttrColl.Count; i++)
                        {
                            XmlAttribute polyTypesAttr = polyTypesAttrColl[i];
                            drariNixPolylineData.PolyTypes[i] = Convert.ToInt16(polyTypesAttr.Value);
                        }
                    }
                }

                // Coordinates are read only when the dimension times the index length is positive.
                if ((drariNixPolylineData.PolyDimension * drariNixPolylineData.PrimIndexLength) > 0)
                {
                    XmlNode polyLinesNode = PolyLineDataNode.SelectSingleNode("POLYLINES");
                    if (polyLinesNode != null)
                    {
                        XmlAttributeCollection polyLinesAttrColl = polyLinesNode.Attributes;
                        // Eight bytes per double, sized by the number of PolyLines_i attributes
                        // present; for example, 12 attributes take 96 bytes.
                        drariNixPolylineData.PolyLines = (double*)System.Runtime.InteropServices.Marshal.AllocHGlobal(8 * polyLinesAttrColl.Count).ToPointer();

                        for (int i = 0; i < polyLinesAttrColl.Count; i++)
                        {
                            XmlAttribute polyLineAttr = polyLinesAttrColl[i];
                            drariNixPolylineData.PolyLines[i] = (float)Convert.ToDouble(polyLineAttr.Value);
                        }
                    }
                }
            }
            return drariNixPolylineData;
        }

        private ESCCEDisplayAttrib GetDisplayAttribData(XmlNode DisplayAttribDataNode)
        {
            ESCCEDisplayAttrib drariNixDisplayAttrib = new ESCCEDisplayAttrib();
            if (DisplayAttribDataNode != null)
            {
                // Each known attribute name sets one display field. Integer fields stay integers,
                // while lengths and ratios are narrowed to float.
                XmlAttributeCollection childAttributeCollection = DisplayAttribDataNode.Attributes;

                for (int j = 0; j < childAttributeCollection.Count; j++)
                {
                    XmlAttribute cChildAttr = childAttributeCollection[j];

                    switch (cChildAttr.Name)
                    {
                        case "DisplayColor":
                            drariNixDisplayAttrib.DisplayColor = Convert.ToInt32(cChildAttr.Value);
                            break;
                        case "AttachType":
                            drariNixDisplayAttrib.AttachType = Convert.ToInt32(cChildAttr.Value);
                            break;
                        case "ArrowInOut":
                            drariNixDisplayAttrib.ArrowInOut = Convert.ToInt32(cChildAttr.Value);
                            break;
                        case "ArrowHeadType":
                            drariNixDisplayAttrib.ArrowHeadType = Convert.ToInt32(cChildAttr.Value);
                            break;
                        case "Elbow":
                            drariNixDisplayAttrib.Elbow = Convert.ToInt32(cChildAttr.Value);
                            break;
                        case "ElbowPlacement":
                            drariNixDisplayAttrib.ElbowPlacement = Convert.ToInt32(cChildAttr.Value);
                            break;
                        case "ArrowOutsideLen":
                            drariNixDisplayAttrib.ArrowOutsideLen = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "ArrowHeadLen":
                            drariNixDisplayAttrib.ArrowHeadLen = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "ArrowheadL2WRatio":
                            drariNixDisplayAttrib.ArrowheadL2WRatio = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "TextHeight":
                            drariNixDisplayAttrib.TextHeight = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "TextH2WRatio":
                            drariNixDisplayAttrib.TextH2WRatio = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "Line2TextGap":
                            drariNixDisplayAttrib.Line2TextGap = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "ExtensionLineGap":
                            drariNixDisplayAttrib.ExtensionLineGap = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "ExtensionLineLen":
                            drariNixDisplayAttrib.ExtensionLineLen = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                        case "ElbowLength":
                            drariNixDisplayAttrib.ElbowLength = (float)Convert.ToDouble(cChildAttr.Value);
                            break;
                    }
                }
            }
            return drariNixDisplayAttrib;
        }

        unsafe private ESCCEBasicAttrib GetBasicAttrib(XmlNode BasicAttribNode)
        {
            ESCCEBasicAttrib drarinixBasicAttrib = new ESCCEBasicAttrib();

            if (BasicAttribNode != null)
            {
                // Scalar attributes are read first; the label is paired with the attribute after
                // it as its symbol form.
                XmlAttributeCollection attribCollBasic = BasicAttribNode.Attributes;
                for (int i = 0; i < attribCollBasic.Count; i++)
                {
                    XmlAttribute attribBasic = attribCollBasic[i];
                    switch (attribBasic.Name)
                    {
                        case "UserLabel":
                            i++; // we know next item is symbol array
                            drarinixBasicAttrib.UserLabel = new ESUSERSTRING(attribBasic.Value.ToString(), attribCollBasic[i].Value.ToString());
                            break;
                        case "Validity":
                            drarinixBasicAttrib.Validity = Convert.ToInt32(attribBasic.Value);
                            break;
                        case "FrameValidity":
                            drarinixBasicAttrib.FrameValidity = Convert.ToInt32(attribBasic.Value);
                            break;
                        case "NoTextData":
                            drarinixBasicAttrib.NoTextData = Convert.ToInt32(attribBasic.Value);
                            break;
                    }
                }

                XmlNode zCheckStatusNode = BasicAttribNode.SelectSingleNode("ZCHECKSTATUS");
                if (zCheckStatusNode != null)
                {
                    XmlAttributeCollection zCheckStatusColl = zCheckStatusNode.Attributes;
                    // The Z-check status and frame size arrays are sized by their element's
                    // attribute count and filled by position.
                    drarinixBasicAttrib.zCheckStatus = new int[zCheckStatusColl.Count];
                    for (int i = 0; i < zCheckStatusColl.Count; i++)
                    {
                        XmlAttribute zCheck = zCheckStatusColl[i];
                        drarinixBasicAttrib.zCheckStatus[i] = Convert.ToInt32(zCheck.Value);
                    }
                }

                XmlNode FrameSizeNode = BasicAttribNode.SelectSingleNode("FRAMESIZE");
                if (FrameSizeNode != null)
                {
                    XmlAttributeCollection frameSizeAttributeColl = FrameSizeNode.Attributes;
                    drarinixBasicAttrib.FrameSize = new double[frameSizeAttributeColl.Count];
                    for (int i = 0; i < frameSizeAttributeColl.Count; i++)
                    {
                        XmlAttribute frameSize = frameSizeAttributeColl[i];
                        drarinixBasicAttrib.FrameSize[i] = Convert.ToDouble(frameSize.Value);
                    }
                }

                // One marshalled DRARINIXPrime2dTextData per NoTextData, filled from the
                // Prime2dTextNode_i children; the allocation takes place even for a count of 0.
                XmlNode[] primTextNodes = new XmlNode[drarinixBasicAttrib.NoTextData];
                int textNodeSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnifiedInterop.DRARINIXPrime2dTextData)) * drarinixBasicAttrib.NoTextData;
                drarinixBasicAttrib.Prime2dText = (ESCCEPrime2dTextData*)System.Runtime.InteropServices.Marshal.AllocHGlobal(textNodeSize).ToPointer();

                for (int i = 0; i < drarinixBasicAttrib.NoTextData; i++)
                {
                    primTextNodes[i] = BasicAttribNode.SelectSingleNode("Prime2dTextNode_" + i.ToString());
                    drarinixBasicAttrib.Prime2dText[i] = GetPrime2dTextData(primTextNodes[i]);
                }
                primTextNodes = null;

                XmlNode drarinixBasicPolyNode = BasicAttribNode.SelectSingleNode("POLYLINEDATANODE");
                // The polyline data is parsed from POLYLINEDATANODE; a missing child gives a
                // default polyline.
                drarinixBasicAttrib.PolylineData = GetPolyLineData(drarinixBasicPolyNode);
            }
            return drarinixBasicAttrib;
        }

        unsafe private ESCCEAttribNote GetAttribNote(XmlNode AttribNoteNode)
        {
            ESCCEAttribNote drarinixAttribNote = new ESCCEAttribNote();
            if (AttribNoteNode != null)
            {
                // The scalar note fields come from attributes, and NoteText uses the next
                // attribute as its symbol form.
                XmlAttributeCollection attribCollNote = AttribNoteNode.Attributes;
                for (int i = 0; i < attribCollNote.Count; i++)
                {
                    XmlAttribute attribNote = attribCollNote[i];
                    switch (attribNote.Name)
                    {
                        case "Standard":
                            drarinixAttribNote.Standard = Convert.ToInt32(attribNote.Value);
                            break;
                        case "TextBox":
                            drarinixAttribNote.TextBox = Convert.ToInt32(attribNote.Value);
                            break;
                        case "Url":
                            drarinixAttribNote.Url = Convert.ToInt32(attribNote.Value);
                            break;
                        case "Balloon":
                            drarinixAttribNote.Balloon = Convert.ToInt32(attribNote.Value);
                            break;
                        case "BalloonRadius":
                            drarinixAttribNote.BalloonRadius = (float)Convert.ToDouble(attribNote.Value);
                            break;
                        case "TextAngled":
                            drarinixAttribNote.TextAngled = Convert.ToInt32(attribNote.Value);
                            break;
                        case "TextAngle":
                            drarinixAttribNote.TextAngle = (float)Convert.ToDouble(attribNote.Value);
                            break;
                        case "NoteText":
                            i++; // we know next item is symbol array 
                            drarinixAttribNote.NoteText = new ESUSERSTRING(attribNote.Value.ToString(), attribCollNote[i].Value.ToString());
                            break;
                    }
                }

                // The basic and display attributes are parsed from their child elements only when
                // those are present.
                XmlNode drarinixBasicAttribNode = AttribNoteNode.SelectSingleNode("CCEBASICATTRIB");
                if (drarinixBasicAttribNode != null)
                {
                    drarinixAttribNote.BasicAttrib = GetBasicAttrib(drarinixBasicAttribNode);
                }
                XmlNode drarinixDisplayAttribNode = AttribNoteNode.SelectSingleNode("CCEDISPLAYATTRIB");
                if (drarinixDisplayAttribNode != null)
                {
                    drarinixAttribNote.DisplayAttrib = GetDisplayAttribData(drarinixDisplayAttribNode);
                }
            }
            return drarinixAttribNote;
        }

        unsafe private ESCCEPrime2dTextData GetPrime2dTextData(XmlNode prime2dTextDataNode)
        {
            ESCCEPrime2dTextData drarinixTextData = new ESCCEPrime2dTextData();
            if (prime2dTextDataNode != null)
            {
                XmlAttributeCollection primeDataAttributeColl = prime2dTextDataNode.Attributes;
                // UserData pairs Prime2dUserString with the attribute that follows it; the other
                // attributes set the font, box size, slant and orientation.
                for (int j = 0; j < primeDataAttributeColl.Count; j++)
                {
                    XmlAttribute prime2DAttribute = primeDataAttributeColl[j];

                    switch (prime2DAttribute.Name)
                    {
                        case "Prime2dUserString":
                            j++; // we know next item is symbol array 
                            drarinixTextData.UserData = new ESUSERSTRING(prime2DAttribute.Value.ToString(), primeDataAttributeColl[j].Value.ToString());
                            break;
                        case "TextBoxSize":
                            drarinixTextData.TextBoxSize = Convert.ToInt32(prime2DAttribute.Value);
                            break;
                        case "Prime2dFont":
                            drarinixTextData.Font = Convert.ToInt32(prime2DAttribute.Value);
                            break;
                        case "Prime2dSlant":
                            drarinixTextData.Slant = (float)Convert.ToDouble(prime2DAttribute.Value);
                            break;
                        case "Prime2dOrient":
                            drarinixTextData.Orient = Convert.ToInt32(prime2DAttribute.Value);
                            break;
                    }
                }

                // The text box is read only for a positive size, into eight bytes per attribute
                // present.
                if (drarinixTextData.TextBoxSize > 0)
                {
                    XmlNode textBoxNode = prime2dTextDataNode.SelectSingleNode("TEXTBOX");
                    if (textBoxNode != null)
                    {
                        XmlAttributeCollection textBoxAtrrCollMem = textBoxNode.Attributes;
                        drarinixTextData.TextBox = (double*)System.Runtime.InteropServices.Marshal.AllocHGlobal(8 * textBoxAtrrCollMem.Count).ToPointer();
                        for (int x = 0; x < textBoxAtrrCollMem.Count; x++)
                        {
                            XmlAttribute textBoxAttr = textBoxAtrrCollMem[x];
                            drarinixTextData.TextBox[x] = Convert.ToDouble(textBoxAttr.Value);
                        }
                    }
                }

                //Poly Line data :
                XmlNode PolyLineNode = prime2dTextDataNode.SelectSingleNode("PRIME2DPOLYLINEDATA");
                // The text's own polyline data comes from PRIME2DPOLYLINEDATA.
                drarinixTextData.Prime2dPolylineData = GetPolyLineData(PolyLineNode);
            }
            return drarinixTextData;
        }

        private ESCCECoOrdinateSystem GetCoordinateSystemData(XmlNode drarinixCoordinateSysNode)
        {
            ESCCECoOrdinateSystem drarinixCoordSys = new ESCCECoOrdinateSystem();
            if (drarinixCoordinateSysNode != null)
            {
                XmlAttributeCollection childAttributeCollection = drarinixCoordinateSysNode.Attributes;

                // Only UserLabel is read from the attributes, paired with the next attribute as
                // its symbol. The writer's UserSymbol is consumed this way rather than read on its
                // own.
                for (int j = 0; j < childAttributeCollection.Count; j++)
                {
                    XmlAttribute cChildAttr = childAttributeCollection[j];

                    switch (cChildAttr.Name)
                    {
                        case "UserLabel":
                            j++; // we know next item is symbol array
                            drarinixCoordSys.UserLabel = new ESUSERSTRING(cChildAttr.Value.ToString(), childAttributeCollection[j].Value.ToString());
                            break;
                    }
                }
                XmlNode CoordSysArray = drarinixCoordinateSysNode.SelectSingleNode("CoordSys");
                if (CoordSysArray != null)
                {
                    XmlAttributeCollection coordSysList = CoordSysArray.Attributes;
                    // The coordinate-system values are read by position from the CoordSys child's
                    // attributes.
                    drarinixCoordSys.CoordSys = new double[coordSysList.Count];
                    for (int j = 0; j < coordSysList.Count; j++)
                    {
                        XmlAttribute polyLineAttr = coordSysList[j];
                        drarinixCoordSys.CoordSys[j] = Convert.ToDouble(polyLineAttr.Value);
                    }
                }
            }
            return drarinixCoordSys;
        }

        private ESCCEAttribReference GetAttribReferenceData(XmlNode drarinixAttribReferenceNode)
        {
            ESCCEAttribReference drarinixDatumTarget = new ESCCEAttribReference();
            if (drarinixAttribReferenceNode != null)
            {
                XmlAttributeCollection childAttributeCollection = drarinixAttribReferenceNode.Attributes;
                // UserLabel pairs with the next attribute, CADType is read as an integer, and the
                // polyline comes from POLYLINEDATANODE.
                for (int j = 0; j < childAttributeCollection.Count; j++)
                {
                    XmlAttribute cChildAttr = childAttributeCollection[j];
                    switch (cChildAttr.Name)
                    {
                        case "UserLabel":
                            j++; // we know the next item is symbol array
                            drarinixDatumTarget.UserLabel = new ESUSERSTRING(cChildAttr.Value.ToString(), childAttributeCollection[j].Value.ToString());
                            break;
                        case "CADType":
                            drarinixDatumTarget.CADType = Convert.ToInt32(cChildAttr.Value);
                            break;
                    }
                }
                XmlNode PolyLineNode = drarinixAttribReferenceNode.SelectSingleNode("POLYLINEDATANODE");
                drarinixDatumTarget.PolyData = GetPolyLineData(PolyLineNode);
            }
            return drarinixDatumTarget;
        }

        unsafe private ESCCEPMIPolylineData GetPMIESPolyLineData(XmlNode polyLineDataNode)
        {
            ESCCEPMIPolylineData drarinixGenericPMIPolyData = new ESCCEPMIPolylineData();

            // Reads the element built by CreatePMIPolyLineData. The Points child and its Dimension
            // and NoOfPoints attributes must exist, since they are read without checks.
            XmlNode pointsNode = polyLineDataNode.SelectSingleNode("Points");
            drarinixGenericPMIPolyData.PolyDimension = Convert.ToInt32(pointsNode.Attributes["Dimension"].Value);
            drarinixGenericPMIPolyData.NoOfPolyLinePoints = Convert.ToInt32(pointsNode.Attributes["NoOfPoints"].Value);
            XmlNodeList eachPointNodes = pointsNode.SelectNodes("Point");
            // checked arithmetic throws OverflowException instead of wrapping when points ×
            // dimension, or its byte size, exceeds int. For example, 2 points of dimension 3 give
            // 6 values and 48 bytes.
            int totalPointValues = checked(drarinixGenericPMIPolyData.NoOfPolyLinePoints * drarinixGenericPMIPolyData.PolyDimension);
            int totalAllocSize = checked(sizeof(double) * totalPointValues);
            System.IntPtr pointsListPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(totalAllocSize);

            drarinixGenericPMIPolyData.PolyLinePoints = (double*)pointsListPtr.ToPointer();
            int linePtrIndex = 0;
            // Values are taken in document order across all Point elements and all their
            // attributes, not by the names X, Y and Z, so the writer's attribute order defines the
            // layout i × dimension + j.
            foreach (XmlNode eachPointNode in eachPointNodes)
            {
                foreach (XmlAttribute eachPointAttrib in eachPointNode.Attributes)
                {
                    // Stops filling once the buffer is full. This break only leaves the current
                    // point, so the test repeats for each later point and their values are
                    // discarded.
                    if (linePtrIndex >= totalPointValues)
                    {
                        break;
                    }
                    // Post-increment: the current index is used for the store, and then the
                    // counter moves on.
                    System.Int32 dummyVal = linePtrIndex++;
                    drarinixGenericPMIPolyData.PolyLinePoints[dummyVal] = Convert.ToDouble(eachPointAttrib.Value);
                }
            }

            XmlNode linesNode = polyLineDataNode.SelectSingleNode("Lines");
            // NoOfLines decides how many Line elements are read, and the Lines child must exist.
            drarinixGenericPMIPolyData.NoofPolylines = Convert.ToInt32(linesNode.Attributes["NoOfLines"].Value);
            XmlNodeList eachLineNodes = linesNode.SelectNodes("Line");
            // The size of the ESCCEPMIPolyLine struct times the line count, taken from unmanaged
            // memory.
            int perStructureAllocSize = sizeof(ESCCEPMIPolyLine) * drarinixGenericPMIPolyData.NoofPolylines;
            System.IntPtr perLineStructureListPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(perStructureAllocSize);

            drarinixGenericPMIPolyData.IndividualPolyLinedata = (ESCCEPMIPolyLine*)perLineStructureListPtr.ToPointer();
            for (int i = 0; i < drarinixGenericPMIPolyData.NoofPolylines; i++)
            {
                XmlNode oneLine = eachLineNodes[i];
                // The type text is turned back into an enum by GetCCEPOLYLINETYPESEnumFromString,
                // which falls back to GENERAL_LINE for text it does not match.
                string lineTypeString = oneLine.Attributes["Type"].Value;
                UnifiedInterop.CCEPOLYLINETYPES lineType = GetCCEPOLYLINETYPESEnumFromString(lineTypeString);
                drarinixGenericPMIPolyData.IndividualPolyLinedata[i].PolylineType = lineType;

                XmlNodeList eachIndexNode = oneLine.SelectNodes("PointIndices/Index");
                // The index count is taken from the number of Index elements found, not from any
                // stored count.
                drarinixGenericPMIPolyData.IndividualPolyLinedata[i].PolylinePointsCount = eachIndexNode.Count;
                // Four bytes per index; for example, five indices take 20 bytes.
                int indicesAllocSize = sizeof(System.Int32) * eachIndexNode.Count;
                System.IntPtr indicesList = System.Runtime.InteropServices.Marshal.AllocHGlobal(indicesAllocSize);

                drarinixGenericPMIPolyData.IndividualPolyLinedata[i].PolyLinePointIndices = (int*)indicesList.ToPointer();
                for (int j = 0; j < eachIndexNode.Count; j++)
                {
                    XmlNode eachIndexValNode = eachIndexNode[j];
                    drarinixGenericPMIPolyData.IndividualPolyLinedata[i].PolyLinePointIndices[j] = Convert.ToInt32(eachIndexValNode.InnerText);
                }
            }

            return drarinixGenericPMIPolyData;
        }

        private UnifiedInterop.CCEPOLYLINETYPES GetCCEPOLYLINETYPESEnumFromString(string polyLineTypeFromXML)
        {
            // Ten fixed texts map to polyline types; anything else, null included, stays
            // GENERAL_LINE.
            UnifiedInterop.CCEPOLYLINETYPES myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.GENERAL_LINE;

            if (polyLineTypeFromXML == "GeneralLine")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.GENERAL_LINE;
            }
            else if (polyLineTypeFromXML == "GeneralArrow")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.GENERAL_ARROW;
            }
            else if (polyLineTypeFromXML == "GeneralCircle")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.GENERAL_CIRCLE;
            }
            else if (polyLineTypeFromXML == "GeneralArc")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.GENERAL_ARC;
            }
            else if (polyLineTypeFromXML == "ExtendedLine1")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.EXTENDED_LINE1;
            }
            else if (polyLineTypeFromXML == "ExtendedLine2")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.EXTENDED_LINE2;
            }
            else if (polyLineTypeFromXML == "ExtendedArc")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.EXTENDED_ARC;
            }
            else if (polyLineTypeFromXML == "ExtendedCircle")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.EXTENDED_CIRCLE;
            }
            else if (polyLineTypeFromXML == "TextLine")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.TEXT_LINE;
            }
            else if (polyLineTypeFromXML == "TextString")
            {
                myPolyLineType = UnifiedInterop.CCEPOLYLINETYPES.TEXT_STRING;
            }
            return myPolyLineType;
        }



        /// <summary>
        /// Sets PMI standard of the PMI item object
        /// </summary>
        /// <param name="EsStandardType_in">The PMI standard to store</param>
        public void SetEsStandardtype(UnifiedInterop.DRARINIX_PMI_STANDARD EsStandardType_in)
        {
            // Goes through the property, so the esDataStandardType attribute is also updated when
            // it is present.
            CCEPMISTANDARD = EsStandardType_in;
        }

        /// <summary>
        /// Gets PMI standard of the PMI item object
        /// </summary>
        public UnifiedInterop.DRARINIX_PMI_STANDARD GetEsStandardtype()
        {
            // Returns the field behind the property; the attribute is not read.
            return CCEPMISTANDARD;
        }

        internal DRARINIX.EnSuiteUIUtility.IEsFont GetDisplayFontHandle()
        {
            // Builds the handle on first use. DefineFontObjectInGLUtility also stores it and
            // returns null when no font can be made, so the next call tries again.
            if(m_cDispFontHandle == null)
            {
                m_cDispFontHandle = DefineFontObjectInGLUtility();
            }
            return m_cDispFontHandle;
        }

        internal void SetEsFontHandle(DRARINIX.EnSuiteUIUtility.IEsFont iesFont)
        {
            // Replaces the handle without ending the display of the previous one.
            // DeleteNodeObjectData ends whichever handle is current at that time.
            m_cDispFontHandle = iesFont;
        }
    }
}
