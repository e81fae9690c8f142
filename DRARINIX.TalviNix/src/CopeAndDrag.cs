/*
 * Dialog panel for a tool that splits the document's single solid body into two named parts at a
 * chosen parting plane. Initialize creates the feature display node, finds the sole solid body and
 * fills in default cope and drag names. The plane can come from a tree selection, a viewport pick
 * or the pick control's user-defined plane, and it is stored as location, normal and
 * reference-direction arrays with a flag saying a plane is set. ReDraw previews that plane in a GL
 * list keyed by the display node's id, and several handlers delete that list. OK is enabled only
 * while a body was found, the flag is set and the pick text is non-empty. okButton_Click then
 * sections a copy of the body and builds a new document with one part node for each side.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using DRARINIX.CADDocuments;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win;
using UnifiedInterop;
using DRARINIX.DisplayUtility;
using DRARINIX.LorlaLio;
using Pair = System.Web.UI.Pair;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Cope and drag feature implementation.
    /// </summary>
    public partial class CopeAndDrag : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Which input the dialog is currently filling; there is only one value, so every pick and
        /// tree selection is routed to the parting plane.
        /// </summary>
        enum CSysFocusInfo
        {
            PartingPlane = 0,
        }

        #region Members

        
        /// <summary>
        /// Current input target, read by the pick and tree handlers and reset to PartingPlane in
        /// End.
        /// </summary>
        private CSysFocusInfo eCSysFocusInfo;

        /// <summary>
        /// The one solid body found by Initialize; stays null when the document has zero solids or
        /// more than one, which keeps OK disabled and makes okButton_Click return early.
        /// </summary>
        private EntityItemNode m_PatternBodyNode = null;
        /// <summary>
        /// Parting-plane origin, normal and reference direction as x, y, z triples. Face picks
        /// write into these arrays in place, while ref-plane selections and the plane dialog
        /// replace them.
        /// </summary>
        private double[] m_PPlaneLoc = new double[3];
        private double[] m_PPlaneNormal = new double[3];
        private double[] m_PPlaneRefDir = new double[3];
        /// <summary>
        /// Set once some plane source has been chosen; it is one of the three conditions for
        /// enabling OK.
        /// </summary>
        private bool m_PartingPlane;
        #endregion

        #region Constructor
        public CopeAndDrag()
        {
            InitializeComponent();
            // Start with input routed to the parting plane.
            eCSysFocusInfo = CSysFocusInfo.PartingPlane;
            this.drarinixCopeNDragPlanePickCtrl.PlaneCommitEvent += new DRARINIXPickCtrl.PlaneCommitEventHandler(drarinixCopeNDragPlanePickCtrl_PlaneCommitEventEvent);
            // This button event is subscribed only here, not in InitializeComponent.
            this.drarinixCopeNDragPlanePickCtrl.PlaneDefBtnClickEvent += new DRARINIXPickCtrl.PlaneDefPopUpBtnClick(drarinixCopeNDragPlanePickCtrl_PlaneDefBtnClickEvent);
            


        }

        /// <summary>
        /// When the plane-definition button is pressed, the current preview list is removed and the
        /// plane flag cleared, so nothing is drawn and OK stays off until a new plane is set. It
        /// casts m_featureDisplayNode without a null check, so Initialize must have run first.
        /// </summary>
        void drarinixCopeNDragPlanePickCtrl_PlaneDefBtnClickEvent(object sender)
        {
            if (DRARINIX.DisplayUtility.GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
            {
                DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
                
            }
            m_PartingPlane = false;
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Rebuilds the preview. Any old GL list under the display node's id is deleted first, then
        /// a new one is recorded only while a plane is set and the pick control shows text.
        /// </summary>
        public void ReDraw()
        {

            // Before Initialize creates the display node there is nothing to draw into.
            if (m_featureDisplayNode == null)
                return;

            if (DRARINIX.DisplayUtility.GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
            {
                DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
            }

            // Pick_Text is emptied when the control's data is cleared, so a cleared control draws
            // no preview even if the flag is still set.
            if (m_PartingPlane && drarinixCopeNDragPlanePickCtrl.Pick_Text.Length > 0)
            {

                // The list id equals the display node's id, which is why every handler that
                // deletes this id also removes the preview.
                DRARINIX.DisplayUtility.GlUtility.CreateNewList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

                //Display arrow in the direction of normal with arrow pointing to origin
                DRARINIX.DisplayUtility.GlUtility.GlSettingsON();
                // The arrow runs along m_PPlaneNormal, so flipping the normal flips the arrow; 50
                // is passed as the arrow size, and 50.0 below as the plane size.
                DRARINIX.DisplayUtility.GlUtility.DrawArrow(m_PPlaneLoc, m_PPlaneNormal, true, 50);
                DRARINIX.DisplayUtility.GlUtility.DrawPlane(m_PPlaneLoc, m_PPlaneNormal, m_PPlaneRefDir, 50.0, new float[] { 0.0f, 1.0f, 0.0f, 1.0f }, 1.5f, false, new float[] { 1.0f, 1.0f, 1.0f, 1.0f });
                DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();

                // Closes the recording opened by CreateNewList; GlSettingsON and GLSettingsOFF
                // bracket the drawing calls inside it.
                DRARINIX.DisplayUtility.GlUtility.EndList();
            }

        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {

            this.Dock = DockStyle.Fill;

            // Creates m_featureDisplayNode, which ReDraw and the pick handlers cast to
            // DisplayItemNode.
            CreateFeatureDisplayNode();

            // Ask the document for body nodes only; the dictionary maps each node to its type.
            List<NODETYPE> nodeTypeToIncludeList = new List<NODETYPE>(1);
            nodeTypeToIncludeList.Add(NODETYPE.NT_BODY);

            Dictionary<DRARINIXTreeNode, NODETYPE> NodeAndNodetype = CADDocument.GetNodesOfTypes(nodeTypeToIncludeList);
            nodeTypeToIncludeList.Clear();
            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = NodeAndNodetype.GetEnumerator();
            List<EntityItemNode> entityItemNodeList = new List<EntityItemNode>();

            while (enumerator.MoveNext())
            {
                EntityItemNode entityItemNode = enumerator.Current.Key as EntityItemNode;

                // actual node
                if (entityItemNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
                {
                    // Only nodes of the Solids subtype count as candidate pattern bodies.
                    entityItemNodeList.Add(entityItemNode);
                }
            }
            
            // Exactly one solid is required; with none or several, the name boxes stay empty and
            // m_PatternBodyNode stays null.
            if (entityItemNodeList.Count == 1)
            {
                m_PatternBodyNode = entityItemNodeList[0];
                // Default names are derived from the body's parent node text and the source file
                // name. If GetModifiedDocumentName returns "Bracket", the boxes get "Cope_Bracket"
                // and "Drag_Bracket".
                string tempPartName = m_PatternBodyNode.Parent.Text;

                string SrcFileName = this.CADDocument.SourceFileName;
                string strPartName = DRARINIX.CADDocuments.CCECADDocumentUtilities.GetModifiedDocumentName(ref tempPartName, ref SrcFileName);
                this.copeNameTextBox.Text = "Cope_" + strPartName;
                this.dragNameEditBox.Text = "Drag_" + strPartName;
            }

            // The lists are cleared once the body and names are taken from them.
            entityItemNodeList.Clear();
            NodeAndNodetype.Clear();

            // Set pick filter
            SetPickFilter((int)(PICKFILTER.PF_FACE_EDGE_VERTEX | PICKFILTER.PF_REFERENCE_PLANE_LIB));
        }

        /// <summary>
        /// Ends this instance.
        /// </summary>
        public void End()
        {
            // Clean up display node
            ClearFeatureDisplayNode();

            // Clear per-session state so the next activation starts with no body and parting-plane
            // focus.
            m_PatternBodyNode = null;
            eCSysFocusInfo = CSysFocusInfo.PartingPlane;
            
            // After this the arrays are null; FlipEvent checks for that and does nothing.
            m_PPlaneLoc = null;
            m_PPlaneNormal = null;
            m_PPlaneRefDir = null;
            // Removes one subscription of the commit handler.
            this.drarinixCopeNDragPlanePickCtrl.PlaneCommitEvent -= new DRARINIXPickCtrl.PlaneCommitEventHandler(drarinixCopeNDragPlanePickCtrl_PlaneCommitEventEvent);
            
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            // Fixed name, also used as the caption of the sectioning error message.
            return "CopeAndDrag";
        }

        /// <summary>
        /// Method that indicates whether this instance has UI.
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether is Feature UI docked.
        /// </summary>
        /// <value>
        ///     <c>true</c> if is Feature UI docked; otherwise, <c>false</c>.
        /// </value>
        public bool IsFeatureUIDocked()
        {
            // By default the feature dialog is floating.
            return false;
        }

        /// <summary>
        /// Gets the height of the feature UI.
        /// </summary>
        /// <returns></returns>
        public int GetFeatureUIHeight()
        {
            // Fixed height reported to the host for this panel.
            return 188;
        }

        /// <summary>
        ///     Notifies the selection of a tree node.
        /// </summary>
        /// <param name="node">The tree node being selected.</param>
        /// <param name="sender"></param>
        /// <returns>
        ///     Retruns TRUE if the node was accepted for processing
        ///     and no further processing is required to be done in 
        ///     other handlers; return FALSE otherwise.
        /// </returns>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // A null node is reported as not handled, so other handlers may process it.
            if (node == null)
                return false;

            // A null-returning cast for non-DRARINIXTreeNode items would throw inside
            // ValidateTreeNodeSelectedEntities, which dereferences node unconditionally.
            return ValidateTreeNodeSelectedEntities(node as DRARINIXTreeNode);
        }

        /// <summary>
        ///     Notifies the tree lost focus.
        /// </summary>
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// Reacts when the pick control reports which part has focus. Only the "Plane" and
        /// "FlipPlane" reports from a control whose Tag is "Parting Plane" (as set in
        /// InitializeComponent) change the focus target.
        /// </summary>
        private void FocusInfoEvent(object sender, object info)
        {

            DRARINIXPickCtrl drarinixSrcPickCtrl = sender as DRARINIXPickCtrl;

            if (drarinixSrcPickCtrl != null)
            {
                // info must be non-null here, because ToString is called on it directly.
                string focus = info.ToString();
                if (focus == "Plane" || focus == "FlipPlane")
                {

                    if(drarinixSrcPickCtrl.Tag.ToString() == "Parting Plane")
                        this.eCSysFocusInfo = CSysFocusInfo.PartingPlane;

                    
                }
            }
        }

        /// <summary>
        /// Takes a tree selection as the parting plane, then recomputes OK. Only reference-plane
        /// nodes are accepted; other node types leave the plane unchanged and return false.
        /// </summary>
        private bool ValidateTreeNodeSelectedEntities(DRARINIXTreeNode node)
        {
            bool success = false;


            if (eCSysFocusInfo == CSysFocusInfo.PartingPlane )
            {
                if (node.GetNodeType() == NODETYPE.NT_REFPLANE)
                {
                    
                    // Same effect as picking a reference plane in the view: set the flag, show the
                    // node in the control, and take its transformed coordinates.
                    m_PartingPlane = true;
                    drarinixCopeNDragPlanePickCtrl.SetPickedEntity(node);
                    RefPlaneNode refPlaneNode = node as RefPlaneNode;
                    // The arrays are replaced by the coord arrays returned here rather than filled
                    // in place.
                    m_PPlaneLoc = refPlaneNode.GetTransformedLocation().coord;
                    m_PPlaneNormal = refPlaneNode.GetTransformedNormalDirection().coord;
                    m_PPlaneRefDir = refPlaneNode.GetTransformedRefDirection().coord;

                    // Draw the preview now, because the tree path does not pass through
                    // PickedEntity.
                    ReDraw();


                    // Replace the document selection with just this plane; the -1 in First marks
                    // that no face id applies.
                    CADDocument.ClearSelectedEntities();
                    CADDocument.AddSelectedEntity(new Pair(-1, node));

                    success = true;
                }

            }

            // ok Button for this tool is enabled in the below cases
            // 2.PartingPlane is specified and pick ctrl has some text

            if (m_PatternBodyNode != null
                && m_PartingPlane && drarinixCopeNDragPlanePickCtrl.Pick_Text.Length > 0)
            {
                // The same three-part test, body found, plane flag set and non-empty pick text, is
                // repeated in PickedEntity and the commit handler; keep all copies in step.
                okButton.Enabled = true;
            }
            else
            {
                okButton.Enabled = false;
            }

            // True only when a reference plane was taken, which tells the tree that no further
            // handling is needed.
            return success;
        }

        #endregion

        #region ICADFeature Members

        /// <summary>
        /// Represents the selection handler property for the panel to listen to pick events.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                // A new delegate is created on every read of the property.
                return new OnPickSelected(PickedEntity);
            }
        }

        /// <summary>
        ///  Called on Pick event, from the render view when an entity is picked.
        /// </summary>
        /// <param name="e">Represents PickEventArgs class that contains the information about picked entity</param>
        /// <returns>Returns boolean indicative of successful selection.</returns>
        public bool PickedEntity(PickEventArgs e)
        {
            // An empty pick list changes nothing.
            if (e.PsIDs.Count <= 0)
                return false;

            // Prefix for the text shown after a face pick; face id 1234 becomes "FACE<1234>".
            string pickText_i = "FACE<";

            // Only the first entry is used; PickedEntityValidate has already removed entries that
            // are not allowed.
            Pair selectedObj = (Pair)e.PsIDs[0];

            DRARINIXTreeNode node = selectedObj.Second as DRARINIXTreeNode;

            if (eCSysFocusInfo == CSysFocusInfo.PartingPlane)
            {
                // While the user-defined plane panel is visible, the pick only positions that
                // plane, using the 3D mouse point. The arrays are not touched here; they are read
                // later through GetPlaneInformation in the commit handler.
                if (drarinixCopeNDragPlanePickCtrl.IsUserDefPlaneVisible())
                {
                    drarinixCopeNDragPlanePickCtrl.SetPlaneLocationInfo(selectedObj, e.Mouse3DPoint);

                    drarinixCopeNDragPlanePickCtrl.SetPlaneInformation(selectedObj);
                }
                else
                {
                    switch (node.GetNodeType())
                    {
                        case NODETYPE.NT_BODY:
                            {
                                // First holds the picked face's id.
                                int p = Convert.ToInt32(selectedObj.First);
                                m_PartingPlane = true;
                                // Writes into the existing array in place, so the arrays must not
                                // be null, as they are after End.
                                PsUtility.FaceGetCenter(p, m_PPlaneLoc);

                                // Only m_PPlaneRefDir is kept from this call; the next line
                                // overwrites m_PPlaneNormal with the face normal.
                                PsUtility.FaceGetAxisLocationAndRefDir(p, m_PPlaneNormal, false, null, true, m_PPlaneRefDir);
                                PsUtility.FaceGetNormal(p, m_PPlaneNormal);
                                

                                // Setting the text is what lets the OK test pass for a face pick.
                                drarinixCopeNDragPlanePickCtrl.Pick_Text = pickText_i + p.ToString() + ">";

                                break;
                            }



                        // Same as the tree-selection path, except that here there is no ReDraw and
                        // no change to the document selection.
                        case NODETYPE.NT_REFPLANE:
                            {
                                m_PartingPlane = true;
                                drarinixCopeNDragPlanePickCtrl.SetPickedEntity(node);
                                RefPlaneNode refPlaneNode = node as RefPlaneNode;
                                m_PPlaneLoc = refPlaneNode.GetTransformedLocation().coord;
                                m_PPlaneNormal = refPlaneNode.GetTransformedNormalDirection().coord;
                                m_PPlaneRefDir = refPlaneNode.GetTransformedRefDirection().coord;


                                break;
                            }
                    }
                }
            }

            // ok Button for this tool is enabled in the below cases
            // 2.PartingPlane is specified and pick ctrl has some text
            if (m_PatternBodyNode != null
                && m_PartingPlane && drarinixCopeNDragPlanePickCtrl.Pick_Text.Length > 0)
            {
                okButton.Enabled = true;
            }
            else
            {
                okButton.Enabled = false;
            }


            // The list is emptied so the view keeps nothing selected, and the preview list is
            // deleted as well. After a viewport pick no preview is shown until a flip or a
            // cancelled commit calls ReDraw.
            e.PsIDs.Clear();

            if (DRARINIX.DisplayUtility.GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
            {
                DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

            }

            // Always false, even when a plane was taken.
            return false;
        }

        /// <summary>
        /// Performs Validation on the picked entites before it is
        /// handled to the Activated feature.
        /// used to filter or use additional information.
        /// </summary>
        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }

        /// <summary>
        /// Pick Validate function for the feature. This function filters the picked entities to ensure
        /// only specific entities are left in the arraylist before it is handled to the Activated feature.
        /// </summary>
        /// <param name="pickedents">An ArrayList of the pick Ids and associated docNode. Each entry in the ArrayList is typed to PsIDs.</param>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Keeps datum planes only while the user-defined plane panel is visible, and reference
            // planes only while it is hidden. For body picks it keeps any face, edge or vertex
            // while the panel is visible; otherwise it keeps planar faces only. For example, a
            // cylindrical face is dropped unless the panel is open.
            ArrayList tempList = new ArrayList();

            for (int i = 0; i < pickedents.Count; i++)
            {

                Pair psPair = (Pair)pickedents[i];

                DRARINIXTreeNode node = psPair.Second as DRARINIXTreeNode;

                // Any other focus value would keep nothing.
                if (eCSysFocusInfo == CSysFocusInfo.PartingPlane)
                {
                    switch (node.GetNodeType())
                    {
                        case NODETYPE.NT_DATUMPLANE:
                            {

                                if (drarinixCopeNDragPlanePickCtrl.IsUserDefPlaneVisible())
                                {

                                    tempList.Add(pickedents[i]);
                                }

                                break;

                            }

                        case NODETYPE.NT_REFPLANE:
                            {
                                if (drarinixCopeNDragPlanePickCtrl.IsUserDefPlaneVisible() == false)
                                    tempList.Add(pickedents[i]);

                                break;
                            }

                        // for Face/Edge/Vertex pick
                        case NODETYPE.NT_BODY:
                            {
                                EntityItemNode eNode = node as EntityItemNode;

                                int tagId = Convert.ToInt32(psPair.First);
                                ENTITYTYPE entType = ENTITYTYPE.ET_INVALID;

                                // Also fills entType through the ref argument, which the
                                // planar-face test below reads.
                                if (true == eNode.IsFaceEdgeVertex(tagId, ref entType))
                                {
                                    if (drarinixCopeNDragPlanePickCtrl.IsUserDefPlaneVisible())
                                    {
                                        tempList.Add(pickedents[i]);
                                    }
                                    else if (entType == ENTITYTYPE.ET_FACE
                                        && true == PsUtility.IsPlanarFace(tagId))
                                    {

                                        tempList.Add(pickedents[i]);
                                    }
                                }

                                break;
                            }
                    }


                }
            }

            // The caller's list is emptied and refilled through the ref parameter, so the caller
            // sees only the kept entries.
            pickedents.Clear();
            pickedents.AddRange(tempList.Clone() as ICollection);
            tempList.Clear();
        }

        
        // Handle OK button event: the pattern body is cut with the parting plane; the bodies in
        // front of the plane (along its normal) become the cope part, the others the drag part,
        // named from the two text boxes, in a new document made from this one.
        private void okButton_Click(object sender, EventArgs e)
        {
            // Returns without a message when no body was found or the plane cannot be built from
            // the three arrays.
            int plane = 0;
            if (m_PatternBodyNode == null || !PsUtility.CreatePlane(m_PPlaneLoc, m_PPlaneRefDir, m_PPlaneNormal, ref plane))
                return;

            int bodyCopy = 0;
            // Sectioning works on a copy, so the body in the current document is left unchanged.
            PsUtility.CopyEntity(m_PatternBodyNode.GetOriginalBody(), ref bodyCopy);
            int[] copeBodies = null;
            int[] dragBodies = null;
            int[] sectionFaces = null;
            if (!PsUtility.SectionBodyWithPlane(bodyCopy, plane, ref copeBodies, ref dragBodies, ref sectionFaces, true, false))
            {
                // On failure the dialog stays open with its inputs intact.
                System.Windows.Forms.MessageBox.Show("The body could not be cut with the parting plane.", GetFeatureName());
                return;
            }

            // The first root node of the tree is the source file node. A node named "Housing"
            // yields a new document named "Housing_CopeAndDrag.ES3D".
            FileItemNode fileNode = CADDocument.GetTree().Nodes[0] as FileItemNode;
            CADDocumentBase newDocument = null;
            FileItemNode newRootNode = CADDocument.CreateNewDocumentFromExistingFileNode(fileNode, fileNode.GetName() + "_CopeAndDrag.ES3D", ref newDocument);
            DRARINIX.MelveTor.MelveTor newExchange = newDocument.GetMelveTorObject();
            string copeName = copeNameTextBox.Text;
            string dragName = dragNameEditBox.Text;
            // Cope bodies go into the first part node and drag bodies into the second, each named
            // from its text box.
            CreatePartNode(newRootNode, newExchange, ref copeName, copeBodies);
            CreatePartNode(newRootNode, newExchange, ref dragName, dragBodies);
            // The root node is attached before the document is registered with CADDocument.
            newDocument.ChildNode = newRootNode;
            CADDocument.AddDocument(newDocument as IDocument);

            DRARINIX.CADDocuments.Document cadDoc = this.Document as DRARINIX.CADDocuments.Document;
            if (cadDoc != null)
            {
                // Closes the tool the same way Cancel does.
                cadDoc.ResetFeature();
            }
        }

        // Handle Cancel button event.
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The Cancel button and the header close button share this handler.
            DRARINIX.CADDocuments.Document cadDoc = this.Document as DRARINIX.CADDocuments.Document;

            if (cadDoc != null)
            {
                cadDoc.ResetFeature();
            }

        }


        /// <summary>
        /// Adds a file-type child node named partNodeName under the new root, stores the same name
        /// as its filename property, then adds one body node for each sectioned body. The duplicate
        /// flag that CreateNewNode returns is not read.
        /// </summary>
        private void CreatePartNode(FileItemNode fileItemNode, DRARINIX.MelveTor.MelveTor newDocExchangeObj, ref string partNodeName, int[] SectionedBody)
        {

            FileItemNode partFileItemNode = null;
            bool duplicate = false;
            partFileItemNode = (FileItemNode)newDocExchangeObj.CreateNewNode(fileItemNode, NODETYPE.NT_FILE, partNodeName, ref duplicate);
            partFileItemNode.AddInternalProperty(PROPERTY.PROP_FILENAME_PATH,
                                            partNodeName, 0, VALUE_TYPE.VT_STRING);

            AddSectionedBodyEntityItemNode(partFileItemNode, newDocExchangeObj, SectionedBody);
        }

        private void AddSectionedBodyEntityItemNode(FileItemNode fileItemNode,
                DRARINIX.MelveTor.MelveTor newDocExchangeObj, int[] SectionedBody)
        {

            // A null body array leaves the part node with no body children.
            if (fileItemNode != null && SectionedBody != null)
            {
                for (int i = 0; i < SectionedBody.Length; i++)
                {
                    bool duplicate = false;
                    // Bodies are named by position, so three cope bodies become Solid1, Solid2 and
                    // Solid3 under that part.
                    EntityItemNode ReferencePlaneEntityItemNode = (EntityItemNode)newDocExchangeObj.CreateNewNode(fileItemNode,
                                                                   NODETYPE.NT_BODY,
                                                                   "Solid" + (i + 1).ToString(), ref duplicate);
                    int tagValue = Convert.ToInt32(SectionedBody[i]);

                    // The body id is stored as an unsigned tag on the new node.
                    ReferencePlaneEntityItemNode.AddEntity((uint)tagValue);
                    ReferencePlaneEntityItemNode.AddInternalProperty(PROPERTY.PROP_FILENAME_PATH,
                        "Solid" + (i + 1).ToString(), 0, VALUE_TYPE.VT_STRING);

                }
            }
        }

        /// <summary>
        /// Runs when the user-defined plane dialog closes; the plane flag is set whatever the
        /// result. On OK the plane comes from the control and the plane's name becomes the pick
        /// text, which is what lets OK enable. On any other result the preview is redrawn from the
        /// arrays already stored.
        /// </summary>
        void drarinixCopeNDragPlanePickCtrl_PlaneCommitEventEvent(object sender, DialogResult result)
        {
            m_PartingPlane = true;
            if (result == DialogResult.OK)
            {
                drarinixCopeNDragPlanePickCtrl.GetPlaneInformation(ref m_PPlaneLoc, ref m_PPlaneNormal,
                                                               ref m_PPlaneRefDir);

                // this is required to enable Ok Button of the tool
                drarinixCopeNDragPlanePickCtrl.Pick_Text = drarinixCopeNDragPlanePickCtrl.GetUserDefinedPlaneName();

                // After a committed user plane, this tool's own preview list is removed.
                if (DRARINIX.DisplayUtility.GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
                {
                    DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

                }
            }
            else
            {
                ReDraw();
            }

            // Restores the face, edge, vertex and reference-plane pick filter that Initialize set.
            if (eCSysFocusInfo == CSysFocusInfo.PartingPlane)
                SetPickFilter((int)(PICKFILTER.PF_FACE_EDGE_VERTEX | PICKFILTER.PF_REFERENCE_PLANE_LIB));

            if (m_PatternBodyNode != null
                && m_PartingPlane && drarinixCopeNDragPlanePickCtrl.Pick_Text.Length > 0)
            {
                // Same OK test as in PickedEntity and ValidateTreeNodeSelectedEntities.
                okButton.Enabled = true;
            }
            else
            {
                okButton.Enabled = false;
            }

            // to make the display node visible only when we modal create new plane
            Document.RefreshDisplay();
            
        }

        /// <summary>
        /// When the pick control is cleared, the preview and plane flag go away for the
        /// parting-plane control, OK is disabled for any control, and both the document selection
        /// and the tree selection are cleared before refreshing.
        /// </summary>
        private void PickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            DRARINIXPickCtrl drarinixReferenceAPickCtrl = sender as DRARINIXPickCtrl;

            if (drarinixReferenceAPickCtrl != null)
            {
                if (drarinixReferenceAPickCtrl.Tag.ToString() == "Parting Plane" && m_featureDisplayNode != null)
                {
                    if (DRARINIX.DisplayUtility.GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
                    {
                        DRARINIX.DisplayUtility.GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);

                    }
                    if (drarinixReferenceAPickCtrl.Tag.ToString() == "Parting Plane")
                        m_PartingPlane = false;
                }
                okButton.Enabled = false;

                CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(this.CADDocument.GetTree());
                CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// Reverses the normal in place, for example (0, 0, 1) becomes (0, 0, -1), then redraws the
        /// arrow and refreshes the view. It does nothing once End has nulled the array.
        /// </summary>
        void drarinixCopeNDragPlanePickCtrl_FlipEvent(object sender, EventArgs e)
        {
            if (m_PPlaneNormal != null)
            {
                m_PPlaneNormal[0] *= -1;
                m_PPlaneNormal[1] *= -1;
                m_PPlaneNormal[2] *= -1;
                ReDraw();
                CADDocument.RefreshDisplay();
            }

        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {

            char key = e.KeyChar;
            // Blocks the nine characters Windows does not allow in file names. The typed names
            // become part node names and their filename property.
            if (key == '/' || key == '\\' || key == '|' || key == ':' || key == '*' || key == '?' || key == '<' || key == '>' || key == '"')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Bolds the header of the group box around the focused name box; cope is in
        /// drarinixGroupBox2, drag in drarinixGroupBox1.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {


            DRARINIXEditBox txtBox = sender as DRARINIXEditBox;

            if (txtBox != null)
            {
                // Matching is by the control Name strings set in InitializeComponent, so renaming
                // either box there stops this from matching.
                string txtBoxName = txtBox.Name;

                if (txtBoxName == "copeNameTextBox")
                {
                    this.drarinixGroupBox2.HeaderAppearance.FontData.Bold = DefaultableBoolean.True;
                }
                else if (txtBoxName == "dragNameEditBox")
                {
                    this.drarinixGroupBox1.HeaderAppearance.FontData.Bold = DefaultableBoolean.True;
                }
            }

        }

        /// <summary>
        /// Undoes TextBox_Enter, removing the bold from the group-box header when the name box
        /// loses focus.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {


            DRARINIXEditBox txtBox = sender as DRARINIXEditBox;

            if (txtBox != null)
            {
                string txtBoxName = txtBox.Name;

                if (txtBoxName == "copeNameTextBox")
                {
                    this.drarinixGroupBox2.HeaderAppearance.FontData.Bold = DefaultableBoolean.False;
                }
                else if (txtBoxName == "dragNameEditBox")
                {
                    this.drarinixGroupBox1.HeaderAppearance.FontData.Bold = DefaultableBoolean.False;
                }
            }

        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only when disposing from code and only if it was created.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Interface Members
        /// <summary>
        /// Each explicit interface member below forwards to the CADFeatureBase implementation of
        /// the same name.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }
        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }
        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }
        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }
        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }
        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }
        /// <summary>
        /// Both get and set pass straight through to the base Document, which cancelButton_Click
        /// and okButton_Click cast to reset the feature.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }
        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }
        string IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }
        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }
        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion

    }
}
