/*
 * Takes a snapshot of a picked tree node's display state when the object is built, and puts that
 * state back on request. The constructor calls StoreExistingProperties, which branches on node
 * type and entity type. For assembly members below file level it records colour and transparency
 * overrides for the node and its subtree; otherwise it records per-face colour and transparency,
 * wire colour or point colour. m_nTopolType records which branch filled the snapshot, and
 * RestorePreviousColor and RestorePreviousTransparency switch on it to undo changes made after
 * construction. RestoreProperties runs both restores and then drops the face data, and Dispose
 * releases the stored references.
 */
using System;
using System.Drawing;
using UnifiedInterop;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;
using Infragistics.Win;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Holds one picked node's earlier colour and transparency, read once at construction, so that
    /// later edits can be undone through RestoreProperties or the two RestorePrevious methods.
    /// </summary>
    public class PickedEntRestoreData : System.IDisposable
    {
        /// <summary>
        /// Every restore method reads this node's Parent, RootNode and type without a null check,
        /// so restores must run before Dispose, which sets it to null.
        /// </summary>
        private DRARINIXTreeNode m_SelNode = null;
        public DRARINIXTreeNode Node
        {
            get { return m_SelNode; }
        }

        /// <summary>
        /// Entity id of the pick; the entity branch of StoreExistingProperties captures nothing
        /// when it is negative.
        /// </summary>
        private int m_iSelEntID;
        public int EntityId
        {
            get { return m_iSelEntID; }
        }

        // Stores properties for wireframe and face : Color and Transparency
        EntityProperties m_FaceWireProperties = null;

        //Whether any stored face had a transparency applied
        bool m_bPrevTranspExist;        

        //Dictionary to store all faces and its color and transperency information
        Dictionary<int, EntityProperties> m_PrevBodyFacesProperties = null;

        // Stores the pmi color information
        DRARINIXColor m_PmiColor = new DRARINIXColor();

        // Store the properties at above the stack level
        List<OverrideProperties> m_PrevOverrideProperties = null;

        /// <summary>
        /// Records which kind of data the snapshot holds (BODY, FACE, WIRE or PMI). It stays
        /// NON_ENTITY when nothing was captured, for example for a body with no faces, and the
        /// restore switches then do nothing.
        /// </summary>
        ENTITYTYPE m_nTopolType = ENTITYTYPE.NON_ENTITY;
        /// <summary>
        /// Capture happens here, so the snapshot reflects the node as it is at construction;
        /// changes made afterwards are what the restore methods undo.
        /// </summary>
        public PickedEntRestoreData(int selectedEntId, DRARINIXTreeNode selectedNode)
        {
            m_iSelEntID = selectedEntId;
            m_SelNode = selectedNode;

            StoreExistingProperties();
        }

        /// <summary>
        /// Records one node's colour and transparency overrides and then recurses into file and
        /// folder nodes. A node whose Parent.Parent is null and which is a FileItemNode is file
        /// level, and its values come from instance properties; any other node's values come from
        /// stack overrides (OVERRIDE_COLOR, SUBSTITUTED_MATERIAL). Selected node and Parent must be
        /// non-null.
        /// </summary>
        private void StoreOverrideColorTransProperties(DRARINIXTreeNode selectedNode)
        {
            string strExistingstackColor = string.Empty;
            //Get the component top level color overriden proeperty
            bool bOverrideColor = selectedNode.GetOverridenPropertyValue(PROPERTY.OVERRIDE_COLOR, ref strExistingstackColor);

            // Created lazily and shared by every recursive call, so entries build up parent first,
            // then children in tree order.
            if (m_PrevOverrideProperties == null)
                m_PrevOverrideProperties = new List<OverrideProperties>();

            bool bIsColorApplied = false;
            string strPrevOvColor = string.Empty;

            bool bIsTrasnspApplied = false;
            string strPrevOvTransp = string.Empty;

            // Set from the Parent.Parent test below. The same test decides, on restore, between
            // instance properties and stack overrides.
            bool bIsFileItemNode = false;

            //Check whether file item node or not
            if (selectedNode.Parent.Parent == null)
            {
                bIsFileItemNode = true;
            }

            // Store the FileItemNode Colors 
            if (bIsFileItemNode && selectedNode is FileItemNode)
            {
                FileItemNode fileItemNode = selectedNode as FileItemNode;
                string ResultStringValue = string.Empty;
                UNITS ResultUnits = UNITS.NON_UNIT;
                VALUE_TYPE ResultValueType = VALUE_TYPE.STRING;

                // An empty result string is taken to mean the file node has no instance colour of
                // its own.
                fileItemNode.GetInstanceProperty(PROPERTY.COLOR, out ResultStringValue, out ResultUnits, out ResultValueType);

                if (!string.IsNullOrEmpty(ResultStringValue))
                {
                    bIsColorApplied = true;
                    strPrevOvColor = ResultStringValue;
                }
            }
            else if (bOverrideColor && !string.IsNullOrEmpty(strExistingstackColor)) // Store the other component color except FileItemNode
            {
                bIsColorApplied = true;
                strPrevOvColor = strExistingstackColor;
            }
            // The buffer is reused for the transparency lookup. Clearing it keeps a colour string
            // left here from being read as a transparency.
            strExistingstackColor = string.Empty;

            //Get the component top level transparency overriden proeperty
            bool bOverrideTranspMat = selectedNode.GetOverridenPropertyValue(PROPERTY.SUBSTITUTED_MATERIAL, ref strExistingstackColor);

            // Store the FileItemNode Transparency
            if (bIsFileItemNode && selectedNode is FileItemNode)
            {
                FileItemNode fileItemNode = selectedNode as FileItemNode;

                string ResultStringValue = string.Empty;
                UNITS ResultUnits = UNITS.NON_UNIT;
                VALUE_TYPE ResultValueType = VALUE_TYPE.STRING;

                // The file-level transparency is read as an instance property, while other nodes
                // read SUBSTITUTED_MATERIAL through GetOverridenPropertyValue above.
                fileItemNode.GetInstanceProperty(PROPERTY.TRASPARENCY_INSTANCE, out ResultStringValue, out ResultUnits, out ResultValueType);

                if (!string.IsNullOrEmpty(ResultStringValue))
                {
                    bIsTrasnspApplied = true;
                    strPrevOvTransp = ResultStringValue;
                }
            }
            else if (bOverrideTranspMat && !string.IsNullOrEmpty(strExistingstackColor)) // Store the other component transpearncy except FileItemNode
            {
                bIsTrasnspApplied = true;
                strPrevOvTransp = strExistingstackColor;
            }

            // Only nodes with at least one non-empty value get an entry. For example, a node with
            // colour but no transparency is stored with strTransparency empty, and the
            // transparency restore skips it.
            if (bIsColorApplied || bIsTrasnspApplied)
            {
                OverrideProperties currentOverrideProp = new OverrideProperties(bIsColorApplied, strPrevOvColor, bIsTrasnspApplied, strPrevOvTransp, selectedNode);
                m_PrevOverrideProperties.Add(currentOverrideProp);
            }


            // Search inside the childrens
            if (selectedNode is FileItemNode || selectedNode is FolderItemNode)
            {
                // Only file and folder nodes are descended into, so overrides set on their
                // descendants are also captured and can be reapplied later.
                StoreChildOverrideProperties(selectedNode);
            }
            
        }

        /// <summary>
        /// Walks the direct children through the Infragistics UltraTreeNode Nodes collection. Each
        /// child is cast to DRARINIXTreeNode and handed back to StoreOverrideColorTransProperties,
        /// which recurses again for file and folder children.
        /// </summary>
        private void StoreChildOverrideProperties(DRARINIXTreeNode tNode)
        {
            using (NodeEnumerator nEnumerator = ((UltraTreeNode)tNode).Nodes.GetEnumerator())
            {
                while (nEnumerator.MoveNext())
                {
                    DRARINIXTreeNode curNode = (DRARINIXTreeNode)nEnumerator.Current;
                    if (curNode != null)
                    {
                        StoreOverrideColorTransProperties(curNode);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses what to capture from the node type and, for entity nodes, from the topology type
        /// that PsUtility reports. With no node, nothing is captured and m_nTopolType stays
        /// NON_ENTITY.
        /// </summary>
        private void StoreExistingProperties()
        {

            if (m_SelNode == null)
                return;

            NODETYPE NodeType = m_SelNode.GetNodeType();
            bool bIsFileItemNode = false;

            switch (NodeType)
            {
                case NODETYPE.FILEITEMNODE:
                    // Assembly status comes from the node's RootNode, not from the node itself.
                    // Part files store nothing here, matching the early return in both restore
                    // methods.
                    FileItemNode fileItemNode = m_SelNode.RootNode as FileItemNode;

                    if (fileItemNode.IsAssembly)
                    {
                        StoreOverrideColorTransProperties(m_SelNode);
                        return;
                    }

                    return;
                case NODETYPE.ENTITYITEMNODE:
                    // A negative id means there is no entity to query, so no capture takes place.
                    if (m_iSelEntID < 0)
                        return;

                    ENTITYTYPE cur_EntityType = PsUtility.GetEntityType(m_iSelEntID);
                    switch (cur_EntityType)
                    {
                        //If entity type is body, collect all the entites(faces and wires) information from body
                        case ENTITYTYPE.BODY:
                            // A body whose Parent.Parent is null sits directly at file level, so
                            // its face colours are captured instead of overrides.
                            if (m_SelNode.Parent.Parent == null)
                            {
                                bIsFileItemNode = true;
                            }

                            // Inside an assembly, below file level, the body's look comes from
                            // stack overrides. These are stored in place of face data, and
                            // m_nTopolType is still set to BODY so that restore takes the override
                            // path.
                            if ((m_SelNode.RootNode as FileItemNode).IsAssembly && !bIsFileItemNode)
                            {
                                StoreOverrideColorTransProperties(m_SelNode);
                                m_nTopolType = cur_EntityType;
                                return;
                            }

                            List<int> listBodyFaces = new List<int>();

                            // When the body has no faces, the break leaves m_nTopolType as
                            // NON_ENTITY, so neither restore touches this body.
                            PsUtility.GetFaceList(m_iSelEntID, ref listBodyFaces);

                            if (listBodyFaces.Count <= 0)
                                break;


                            if (m_PrevBodyFacesProperties == null)
                                m_PrevBodyFacesProperties = new Dictionary<int, EntityProperties>();

                            foreach (int faceId in listBodyFaces)
                            {
                                EntityProperties faceProp = GetFaceProperties(faceId);
                                // Dictionary.Add throws on a repeated key, so each face id in the
                                // list must be unique. Each call also may set m_bPrevTranspExist.
                                m_PrevBodyFacesProperties.Add(faceId, faceProp);
                            }

                            listBodyFaces.Clear();
                            listBodyFaces = null;
                            m_nTopolType = cur_EntityType;
                            break;

                        //If entity type is face, collect face information
                        case ENTITYTYPE.FACE:

                            // GetFaceProperties also sets m_bPrevTranspExist when this face is
                            // transparent; the FACE transparency restore relies on that flag.
                            m_FaceWireProperties = GetFaceProperties(m_iSelEntID);

                            m_nTopolType = cur_EntityType;
                            break;
                        //If entity type is wire, collect wire information
                        case ENTITYTYPE.WIRE:
                            // Same file-level test as for bodies: only wires below file level in
                            // an assembly use the override path.
                            if (m_SelNode.Parent.Parent == null)
                            {
                                bIsFileItemNode = true;
                            }

                            if ((m_SelNode.RootNode as FileItemNode).IsAssembly && !bIsFileItemNode)
                            {
                                StoreOverrideColorTransProperties(m_SelNode);
                                m_nTopolType = cur_EntityType;
                                return;
                            }

                            // Only colour is kept for wires; the transparency restore has no WIRE
                            // case.
                            GetWireProperties();
                            m_nTopolType = cur_EntityType;
                            break;
                        default:
                            // Any other entity type leaves nothing to restore.
                            m_nTopolType = ENTITYTYPE.NON_ENTITY;
                            break;
                    }
                    break;
                case NODETYPE.PICKNODE:
                    // The point colour is always captured. Overrides are captured as well when the
                    // point sits below file level in an assembly, because the PMI restore prefers
                    // them in that case.
                    GetPointProperties();
                    if ((m_SelNode.RootNode as FileItemNode).IsAssembly && m_SelNode.Parent.Parent != null)
                        StoreOverrideColorTransProperties(m_SelNode);
                    break;
            }
        }

        /// <summary>
        /// Assumes the picked node is a ReferencePointNode, keeps its current colour and marks the
        /// snapshot as PMI.
        /// </summary>
        private void GetPointProperties()
        {
            ReferencePointNode pointNode = Node as ReferencePointNode;
            m_PmiColor = pointNode.GetColor();
            m_nTopolType = ENTITYTYPE.PMI;

        }

        //Wireframe properties : Color, Transperencny
        private void GetWireProperties()
        {
            // Assumes the node is an EntityItemNode. A negative channel means no colour is set, so
            // colour counts as applied only when all three channels are non-negative.
            DRARINIXColor entityColor = (Node as EntityItemNode).GetColor();
            int r = 0, g = 0, b = 0;
            bool bIsColorApplied = false;

            if (entityColor.Red > -1 && entityColor.Green > -1 && entityColor.Blue > -1)
            {
                // Channels are scaled from 0..1 to 0..255 and truncated. For example, Red 1.0,
                // Green 0.5 and Blue 0.2 give 255, 127 and 51. If any channel is -1, black is
                // stored with the applied flag false.
                r = (int)(entityColor.Red * 255);
                g = (int)(entityColor.Green * 255);
                b = (int)(entityColor.Blue * 255);
                bIsColorApplied = true;
            }

            Color wireColor = System.Drawing.Color.FromArgb(r, g, b);

            // The transparency flag is false, so the 1.0 passed in is dropped and dTransparency
            // becomes 0.0.
            m_FaceWireProperties = new EntityProperties(bIsColorApplied, wireColor, false, 1.0D);
        }

        /// <summary>
        /// Queries the face's transparency and colour from PsUtility, and each call's bool result
        /// becomes the matching applied flag. m_bPrevTranspExist is only ever set to true here and
        /// never cleared, so one transparent face marks the whole snapshot.
        /// </summary>
        private EntityProperties GetFaceProperties(int face)
        {
            double dTransp = 0.0D;
            bool bIsTransparencyApplied = PsUtility.GetTransparencyValue(face, ref dTransp);
            System.Drawing.Color faceColor = new System.Drawing.Color();
            EntityProperties pEnt = new EntityProperties(PsUtility.GetEntityColor(face, ref faceColor), faceColor, bIsTransparencyApplied, dTransp);

            if (bIsTransparencyApplied)
            {
                m_bPrevTranspExist = true;
            }

            return pEnt;
        }

        /// <summary>
        /// Colour is restored before transparency. The face dictionary is then dropped, so a later
        /// call restores no body faces.
        /// </summary>
        public void RestoreProperties()
        {
            RestorePreviousColor();
            RestorePreviousTransparency();

            if (m_PrevBodyFacesProperties != null)
            {
                m_PrevBodyFacesProperties.Clear();
                m_PrevBodyFacesProperties = null;
            }
        }

        /// <summary>
        /// Undoes transparency changes for file nodes, which use the override path in assemblies,
        /// and for BODY and FACE snapshots. Wire and PMI snapshots leave transparency as it is.
        /// </summary>
        public void RestorePreviousTransparency()
        {
            NODETYPE NodeType = m_SelNode.GetNodeType();
            bool bIsFileItemNode = false;

            // The file-level flag is worked out first because the BODY case uses it to choose
            // between overrides and per-face values.
            if (m_SelNode.Parent.Parent == null)
            {
                bIsFileItemNode = true;
            }

            if (NodeType == NODETYPE.FILEITEMNODE)
            {
                FileItemNode fileItemNode = m_SelNode.RootNode as FileItemNode;

                if (fileItemNode.IsAssembly)
                {
                    RestoreOverrideTransProperties();
                    return;
                }
                return;
            }

            EntityItemNode entityItemNode = Node as EntityItemNode;
            // Nodes that are not entity item nodes, such as other pick nodes, have no per-face
            // transparency to reset.
            if (entityItemNode == null)
                return;

            switch (m_nTopolType)
            {
                case ENTITYTYPE.BODY:

                    if ((m_SelNode.RootNode as FileItemNode).IsAssembly && !bIsFileItemNode)
                    {
                        RestoreOverrideTransProperties();
                        return;
                    }

                    // If some face was transparent, those faces get their old value back.
                    // Faces that had no transparency are reset to 0.0.
                    if (m_bPrevTranspExist)
                    {
                        if (m_PrevBodyFacesProperties != null && m_PrevBodyFacesProperties.Count > 0)
                        {
                            using (Dictionary<int, EntityProperties>.Enumerator enDicEnum = m_PrevBodyFacesProperties.GetEnumerator())
                            {
                                while (enDicEnum.MoveNext())
                                {
                                    if (enDicEnum.Current.Value.bIsTransparencyApplied)
                                    {
                                        entityItemNode.SetTransparency(enDicEnum.Current.Key, enDicEnum.Current.Value.dTransparency);

                                    }
                                    else
                                    {
                                        // A face that was opaque at capture is reset to 0.0, so
                                        // transparency added to it later is removed.
                                        entityItemNode.SetTransparency(enDicEnum.Current.Key, 0.0D);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Need to reset all faces
                        List<int> listBodyFaces = new List<int>();

                        // The face list is read again from the body, so every face the body has
                        // now is reset to 0.0, not only the faces seen at capture.
                        PsUtility.GetFaceList(EntityId, ref listBodyFaces);

                        foreach (int faceId in listBodyFaces)
                        {
                            entityItemNode.SetTransparency(faceId, 0.0D);
                        }

                        listBodyFaces.Clear();
                        listBodyFaces = null;
                    }
                    break;
                case ENTITYTYPE.FACE:
                    // Opaque at capture means the face is reset to 0.0; otherwise the stored value
                    // is put back.
                    if (m_bPrevTranspExist)
                    {
                        if (m_FaceWireProperties != null && m_FaceWireProperties.bIsTransparencyApplied)
                            entityItemNode.SetTransparency(m_iSelEntID, m_FaceWireProperties.dTransparency);
                    }
                    else
                    {
                        entityItemNode.SetTransparency(this.EntityId, 0.0D);
                    }
                    break;
                default:
                    break;
            }           
        }

        /// <summary>
        /// First removes the selected node's current colour: the instance property at file level,
        /// or the stack override otherwise. It then reapplies each stored non-empty colour to its
        /// own node, again choosing instance property or stack override by the Parent.Parent test.
        /// A null colour means none was stored, and IsNullOrEmpty skips it.
        /// </summary>
        public void RestoreOverrideColorProperties()
        {
            bool bIsFileItemNode = false;

            // Check whether it is root node or not
            if (m_SelNode.Parent.Parent == null)
                bIsFileItemNode = true;

            // If it is root node then shift to instance properties, otherwise remove only stack level overrides
            if (bIsFileItemNode && m_SelNode is FileItemNode)
            {
                (m_SelNode as FileItemNode).RemoveInstanceProperty(PROPERTY.COLOR);
            }
            else
            {
                (m_SelNode.RootNode as FileItemNode).RemoveOverrides(m_SelNode as ITreeNode, PROPERTY.OVERRIDE_COLOR);
            }


            // Restore previous overrides element color
            if (m_PrevOverrideProperties == null || m_PrevOverrideProperties.Count < 1)
                return;

            // Entries are reapplied in capture order, parent before children.
            foreach (OverrideProperties Op in m_PrevOverrideProperties)
            {
                string color = Op.color;

                if (!string.IsNullOrEmpty(color))
                {
                    if (Op.OverriddenNode.Parent.Parent == null)
                    {
                        (Op.OverriddenNode as FileItemNode).AddInstanceProperty(PROPERTY.COLOR, color, UNITS.NON_UNIT, VALUE_TYPE.STRING);
                    }
                    else
                    {
                        (Op.OverriddenNode.RootNode as FileItemNode).SetOverrides(Op.OverriddenNode as ITreeNode, PROPERTY.OVERRIDE_COLOR, color, UNITS.NON_UNIT, VALUE_TYPE.STRING);
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors RestoreOverrideColorProperties for transparency. It removes TRASPARENCY_INSTANCE
        /// at file level or SUBSTITUTED_MATERIAL elsewhere, then writes back each stored non-empty
        /// transparency string the same way.
        /// </summary>
        public void RestoreOverrideTransProperties()
        {
            bool bIsFileItemNode = false;

            // Check whether it is root node or not
            if (m_SelNode.Parent.Parent == null)
                bIsFileItemNode = true;

            // If it is root node then shift to instance properties, otherwise remove only stack level overrides
            if (bIsFileItemNode && m_SelNode is FileItemNode)
            {
                (m_SelNode as FileItemNode).RemoveInstanceProperty(PROPERTY.TRASPARENCY_INSTANCE);
            }
            else
            {
                (m_SelNode.RootNode as FileItemNode).RemoveOverrides(m_SelNode as ITreeNode, PROPERTY.SUBSTITUTED_MATERIAL);
            }


            // Restore previous overrides element transparency
            if (m_PrevOverrideProperties == null || m_PrevOverrideProperties.Count < 1)
                return;


            // Entries with transparency not applied hold an empty string and are skipped, so their
            // nodes keep no transparency after the removal above.
            foreach (OverrideProperties Op in m_PrevOverrideProperties)
            {
                string strTransparency = Op.strTransparency;

                if (!string.IsNullOrEmpty(strTransparency))
                {
                    if (Op.OverriddenNode.Parent.Parent == null)
                    {
                        (Op.OverriddenNode as FileItemNode).AddInstanceProperty(PROPERTY.TRASPARENCY_INSTANCE, strTransparency, UNITS.NON_UNIT, VALUE_TYPE.STRING);
                    }
                    else
                    {
                        (Op.OverriddenNode.RootNode as FileItemNode).SetOverrides(Op.OverriddenNode as ITreeNode, PROPERTY.SUBSTITUTED_MATERIAL, strTransparency, UNITS.NON_UNIT, VALUE_TYPE.STRING);
                    }
                }
            }
        }

        /// <summary>
        /// Routes by node type and then by m_nTopolType. Assembly members below file level go to
        /// the override restore. Faces and bodies get their colour set back or removed through
        /// PsUtility, wires through a node property, and points through SetPointColor.
        /// </summary>
        public void RestorePreviousColor()
        {
            

            NODETYPE NodeType = m_SelNode.GetNodeType();
            bool bIsFileItemNode = false;

            if (m_SelNode.Parent.Parent == null)
            {
                bIsFileItemNode = true;
            }

            if(NodeType == NODETYPE.FILEITEMNODE)
            {
                FileItemNode fileItemNode = m_SelNode.RootNode as FileItemNode;

                if (fileItemNode.IsAssembly)
                {
                    RestoreOverrideColorProperties();
                    return;
                }
                return;
            }

            switch (m_nTopolType)
            {
                case ENTITYTYPE.BODY:

                    FileItemNode fileItemNode = m_SelNode.RootNode as FileItemNode;

                    // Same file-level test as at capture, so a body captured through overrides is
                    // restored through overrides.
                    if (fileItemNode.IsAssembly && !bIsFileItemNode)
                    {
                        RestoreOverrideColorProperties();
                        return;
                    }

                    //Restore faces color
                    if (m_PrevBodyFacesProperties != null && m_PrevBodyFacesProperties.Count >= 1)
                    {
                        Dictionary<int, EntityProperties>.Enumerator enDicEnum = m_PrevBodyFacesProperties.GetEnumerator();

                        while (enDicEnum.MoveNext())
                        {
                            int faceId = enDicEnum.Current.Key;
                            Color faceColor = enDicEnum.Current.Value.color;

                            // A face that had no colour at capture has its colour removed, undoing
                            // any colour added later.
                            if (enDicEnum.Current.Value.bIsColorApplied)
                            {
                                PsUtility.SetEntityColor(faceId, faceColor);
                            }
                            else
                            {
                                PsUtility.RemoveColor(faceId);

                            }
                        }
                    }
                    break;
                case ENTITYTYPE.FACE:
                    // For FACE, m_FaceWireProperties holds the face snapshot; when it is missing,
                    // the colour is removed.
                    if (m_FaceWireProperties != null && m_FaceWireProperties.bIsColorApplied)
                    {
                        Color prevFaceColor = m_FaceWireProperties.color;

                        PsUtility.SetEntityColor(m_iSelEntID, prevFaceColor);
                    }
                    else
                    {
                        PsUtility.RemoveColor(m_iSelEntID);
                    }
                    break;
                case ENTITYTYPE.WIRE:
                    {
                        if ((m_SelNode.RootNode as FileItemNode).IsAssembly && !bIsFileItemNode)
                        {
                            RestoreOverrideColorProperties();
                            return;
                        }

                        EntityItemNode entityItemNode = Node as EntityItemNode;
                        // When no wire snapshot exists, the wire colour is left untouched.
                        if (m_FaceWireProperties != null)
                        {
                            if (m_FaceWireProperties.bIsColorApplied)
                            {
                                // The stored System.Drawing.Color is converted back to the
                                // DRARINIXColor form that SetWireframeColor formats.
                                DRARINIXColor drarinixWireColor = CCECADFeatureUtility.ConverColorToDRARINIXColor( m_FaceWireProperties.color);
                                SetWireframeColor(entityItemNode, drarinixWireColor);
                            }
                            else
                            {
                                RemoveWireframeColor(entityItemNode);
                            }
                        }
                    }
                    break;
                case ENTITYTYPE.PMI:
                    {
                        // Need to check whether it is directly created from Geometry manager or created from command tree view
                        // If it directly created from Geometry manager, it's stack level root node is not assembly file node
                        if (m_SelNode.Parent.Parent == null)
                        {
                            // Same Parent.Parent test as the other branches; it decides whether
                            // the stored overrides or the stored point colour is used.
                            bIsFileItemNode = true;
                        }

                        FileItemNode RootNode = m_SelNode.RootNode as FileItemNode;
                        if (RootNode.IsAssembly && !bIsFileItemNode)
                        {
                            RestoreOverrideColorProperties();
                            return;
                        }

                        ReferencePointNode pointNode = Node as ReferencePointNode;
                        
                        // Writes back the colour read at capture in every case, even if the point
                        // had no explicit colour then.
                        SetPointColor(pointNode, m_PmiColor);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Removes the COLOR property, by its string name, from the node's underlying data object,
        /// so the wire no longer carries its own colour.
        /// </summary>
        private void RemoveWireframeColor(EntityItemNode entityItemNode)
        {
            string strColor = DRARINIXTreeNode.PROPERTY_STR.GetPropertyStr(PROPERTY.COLOR);
                
            entityItemNode.OriginalDataObject.RemoveProperty(false , strColor);
        }

        /// <summary>
        /// Writes the colour as an "RGB(r,g,b)" string property, using the channel values as stored
        /// in the DRARINIXColor.
        /// </summary>
        private void SetWireframeColor(EntityItemNode entityItemNode, DRARINIXColor drarinixColor)
        {
            // Channel values go into the string as they are. For example, channels 255, 128 and 0
            // produce "RGB(255,128,0)", which is stored as an internal COLOR property.
            string strClr = String.Format("RGB({0},{1},{2})", drarinixColor.Red.ToString(), drarinixColor.Green.ToString(), drarinixColor.Blue.ToString());

            ((DRARINIXTreeNode)entityItemNode).AddInternalProperty(PROPERTY.COLOR, strClr, UNITS.NON_UNIT, VALUE_TYPE.STRING);
        }

        /// <summary>
        /// Stores the colour as the same "RGB(r,g,b)" internal property that wires use, then
        /// deletes the point's GL display list so a cached drawing is not reused with the old
        /// colour.
        /// </summary>
        private void SetPointColor(ReferencePointNode pointNode, DRARINIXColor drarinixColor)
        {
            string strClr = String.Format("RGB({0},{1},{2})", drarinixColor.Red.ToString(), drarinixColor.Green.ToString(), drarinixColor.Blue.ToString());
             ((DRARINIXTreeNode)pointNode).AddInternalProperty(UnifiedInterop.PROPERTY.COLOR, strClr, UnifiedInterop.UNITS.NON_UNIT, UnifiedInterop.VALUE_TYPE.STRING);

            DRARINIX.DisplayUtility.GlUtility.DeleteGLList(pointNode.NODE_DRAW_GLLIST);
        }
        /// <summary>
        /// Releases the face dictionary, the node and the face or wire snapshot. The override list
        /// and the point colour are kept, and restore methods called afterwards would reach the
        /// nulled node.
        /// </summary>
        public void Dispose()
        {
            if(m_PrevBodyFacesProperties != null)
            {
                m_PrevBodyFacesProperties.Clear();
                m_PrevBodyFacesProperties = null;
            }

            m_SelNode = null;
            m_FaceWireProperties = null;
        }

        //Class to store the override properties(top stack color and transperancy)
        public class OverrideProperties
        {
            /// <summary>
            /// Left null when no colour override was stored; the restore loop treats null like
            /// empty.
            /// </summary>
            public string color;
            public bool bIsTransparencyApplied;
            public bool bIsColorApplied;
            /// <summary>
            /// Empty whenever transparency was not applied, which is how the transparency restore
            /// skips the entry.
            /// </summary>
            public string strTransparency = string.Empty;
            /// <summary>
            /// The node whose override is restored. Its Parent.Parent decides between instance
            /// property and stack override on restore.
            /// </summary>
            public DRARINIXTreeNode OverriddenNode;

            /// <summary>
            /// Keeps a value only when its flag is set. For example, (true, c, false, t, n) stores
            /// colour c and an empty transparency and ignores t.
            /// </summary>
            public OverrideProperties(bool bIsColor, string appliedColor, bool bIsTrasnp, string appliedTransparency, DRARINIXTreeNode SelNode)
            {
                bIsColorApplied = bIsColor;
                bIsTransparencyApplied = bIsTrasnp;
                OverriddenNode = SelNode;

                if (bIsColorApplied)
                {
                    color = appliedColor;
                }
                if (bIsTransparencyApplied)
                {
                    this.strTransparency = appliedTransparency;
                }
                else
                    this.strTransparency  = string.Empty;
            }
        }
        /// <summary>
        /// Snapshot of one face or wire: colour and transparency, each with a flag saying whether
        /// it was set at capture.
        /// </summary>
        public class EntityProperties
        {
            public Color color;
            public bool bIsTransparencyApplied;
            public bool bIsColorApplied;
            public double dTransparency;

            /// <summary>
            /// Unset values fall back to defaults. For example, (false, red, true, 0.4) stores an
            /// empty Color with the colour flag false and a transparency of 0.4.
            /// </summary>
            public EntityProperties(bool bIsColor, Color appliedColor, bool bIsTrasnp, double dTransp)
            {
                bIsColorApplied = bIsColor;
                bIsTransparencyApplied = bIsTrasnp;
                color = new Color();
                if (bIsColorApplied)
                {
                    color = appliedColor;
                }
                if (bIsTransparencyApplied)
                {
                    dTransparency = dTransp;
                }
                else
                    this.dTransparency = 0.0D;
            }

        }
    }
    
}
