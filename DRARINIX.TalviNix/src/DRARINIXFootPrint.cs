#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using System.Threading;

using DRARINIX.Drivers;
using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;

#endregion

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Creates foot print of the selected body
    /// </summary>
    public partial class DRARINIXFootPrint : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Reference direction for the bounding rectangle. Null means none was given, and it is
        /// then passed to the compute object as a zero vector.
        /// </summary>
        private DRARINIX.MathUtil.EsUnitVector m_RefDir = null;
        /// <summary>
        /// Projection direction. It is stored reversed from the picked normal; see PickedEntity.
        /// </summary>
        private DRARINIX.MathUtil.EsUnitVector m_ViewDir = null;
        /// <summary>
        /// Suffix for the name of the next added footprint node. It starts at 1 and goes up once
        /// per added body, so names stay distinct within a session.
        /// </summary>
        private int index = 1;
        private DRARINIXFootPrintCompute m_FootPrintCompute = null;
        /// <summary>
        /// Selects which direction the next pick fills: XDirection sets the reference direction and
        /// ZDirection sets the view direction.
        /// </summary>
        private enum MouseFocus { XDirection = 0, ZDirection };

        private int m_iDocumentPrecession;
        private double m_dConversionFactor;
        private DRARINIX.MathUtil.EsPoint m_PickedPosition = null;//picking position of view dir line
        private DRARINIX.MathUtil.EsPoint m_RefDirPickedPosition = null;//picking position of ref dir line
        /// <summary>
        /// Parasolid mark taken before any footprint geometry is made. Rolling back to it throws
        /// away temporary bodies left by a computation.
        /// </summary>
        private int m_psMark;//to store fresh, unpicked model state 

        /// <summary>
        /// Declaration of the mouse focus
        /// </summary>
        DRARINIXFootPrint.MouseFocus mouseFocus;

        public DRARINIXFootPrint()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        //Interface methods
        /// <summary>
        /// Redraws the data in the graphic window.
        /// </summary>
        public void ReDraw()
        {
            // This runs on every redraw, so changes to document units or precision made while the
            // panel is open reach the text boxes.
            ChangeUnitsDynamically();

            // With no display node there is no list to build, so nothing is drawn.
            if (m_featureDisplayNode == null)
                return;

            // The node's list is deleted and rebuilt here on each redraw. Other methods delete it
            // only to force this rebuild with the current outline, box and highlight lists.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);

            if (m_FootPrintCompute != null && GlUtility.IsGLList(m_FootPrintCompute.FootPrintGlList))
                GlUtility.CallList(m_FootPrintCompute.FootPrintGlList);

            if (m_FootPrintCompute != null && GlUtility.IsGLList(m_FootPrintCompute.FootPrintBoxList))
                GlUtility.CallList(m_FootPrintCompute.FootPrintBoxList);

            if (m_FootPrintCompute != null && GlUtility.IsGLList(m_FootPrintCompute.FootPrintHighlightGLList))
                GlUtility.CallList(m_FootPrintCompute.FootPrintHighlightGLList);

            // The arrows need the GL settings turned on and then off again around them. The
            // footprint lists above are called outside that pair.
            GlUtility.GlSettingsON();
            if (m_PickedPosition != null && m_ViewDir != null)
                GlUtility.DrawArrow(m_PickedPosition.coord, m_ViewDir.coord, true, 50);

            if (m_RefDirPickedPosition != null && m_RefDir != null)
            {
                //Red color
                float[] colors = { 1, 0, 0, 1 };
                // The reference arrow is red so it can be told apart from the view arrow, which
                // uses the default colour.
                GlUtility.DrawArrow(m_RefDirPickedPosition.coord, m_RefDir.coord, true, 50, colors);
            }
            GlUtility.GLSettingsOFF();

            GlUtility.EndList();
        }

        /// <summary>
        /// Sets the values according to new unit and percision settings
        /// </summary>
        private void ChangeUnitsDynamically()
        {
            double conversionFactor = 0.0;
            int precession = 3;

            conversionFactor = CADDocument.GetDisplayConverFactor();
            precession = CADDocument.GetDocumentPrecession();

            // The UI is refilled only on a real change, so an unchanged redraw does not rewrite
            // the text boxes.
            if (m_iDocumentPrecession != precession || m_dConversionFactor != conversionFactor)
            {
                m_iDocumentPrecession = precession;
                m_dConversionFactor = conversionFactor;
                FillUI();
            }
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        public void Initialize()
        {
            // Fill the whole control.
            Dock =  DockStyle.Fill;   
            // The display node must exist before ReDraw or any list deletion runs, because those
            // read m_featureDisplayNode.m_NodeID.
            CreateFeatureDisplayNode();          

            SetPickFilter(198);

            // The first pick sets the view direction.
            mouseFocus = MouseFocus.ZDirection;

            // These seed the cache with the current values, so the first ReDraw does not refill
            // the UI for no reason.
            m_dConversionFactor = CADDocument.GetDisplayConverFactor();
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();

            CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_ALL_POINTS;
            //Create a pmark to save the pristine state of the model
            PsUtility.CreatePMark(ref m_psMark);        
        }

        /// <summary>
        /// Ends this instance.
        /// </summary>
        public void End()
        {
            // The directions are cleared too, because the panel is closing.
            ClearFootPrint(true);
            //Go back to pristine model state
            PsUtility.GotoPmark(m_psMark);
            // The mark is not needed once the feature ends.
            PsUtility.DeletePMark(m_psMark);

            ClearFeatureDisplayNode();
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <returns>string the name of the featurre</returns>
        public string GetFeatureName()
        {
            return "DRARINIXFootPrint";
        }

        /// <summary>
        /// Determines whether this has UI.
        /// </summary>
        /// <returns>bool</returns>
        public bool HasUI()
        {
            return true; //return false if the feature does not have UI
        }

        /// <summary>
        /// Determines whether [is feature UI docked].
        /// </summary>
        /// <returns>bool</returns>
        public bool IsFeatureUIDocked()
        {
            return false;//if true .Will be docked at bottom
        }

        /// <summary>
        /// Gets the height of the feature UI.
        /// </summary>
        /// <returns>int</returns>
        public int GetFeatureUIHeight()
        {
            return 253;
        }

        /// <summary>
        /// Delegate that fires when entity is picked.Typically set this delegate when u want to process the picked entity
        /// </summary>
        /// <value>The pick property.</value>
        public OnPickSelected pickProperty
        {
            get
            {
                // A new delegate is returned on each get. It always targets PickedEntity.
                return new OnPickSelected(PickedEntity);
            }
        }

        /// <summary>
        /// Processes the picked entities
        /// </summary>
        /// <param name="e">the event args that contains the pick position information </param>
        /// <returns>false if u dont want to allow another pick</returns>
        public bool PickedEntity(PickEventArgs e)
        {
            // An empty pick does nothing. Only the first picked entity is used.
            if (e.PsIDs != null && e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode treeNode = new DRARINIXTreeNode();
                System.Web.UI.Pair p = new System.Web.UI.Pair();
                p = e.PsIDs[0] as System.Web.UI.Pair;

                treeNode = p.Second as DRARINIXTreeNode;

                DRARINIX.MathUtil.EsUnitVector normal = null;
                DRARINIX.MathUtil.EsPoint loc = null;

                NODETYPE nodeType = treeNode.GetNodeType();

                switch (nodeType)
                {
                    case NODETYPE.PART_ENTITY:
                        FileItemNode fileNode = (treeNode.Parent as FileItemNode);
                        // This is the cumulative transformation of the owning file. Geometry read
                        // from Parasolid is in part space and must be moved into the display
                        // space.
                        double[,] t = fileNode.GetTransformation_Cum();
                        if (PsUtility.IsFace(Convert.ToInt32(p.First)))
                        {
                            double[] normalArray = new double[3];
                            // For a planar face the direction is the face normal. The mouse point
                            // is used as the arrow anchor and is not transformed.
                            if (PsUtility.IsPlanarFace(Convert.ToInt32(p.First)))
                            {
                                PsUtility.FaceGetNormal(Convert.ToInt32(p.First), normalArray);
                                loc = new EsPoint(e.Mouse3DPoint);                              
                            }
                            else
                            {
                                double[] lPoint = new double[3];
                                // For a non-planar face the axis direction and a point on the axis
                                // are used, so the arrow is anchored on that axis. That point is
                                // in part space, so it is transformed here.
                                PsUtility.FaceGetAxisLocationAndRefDir(Convert.ToInt32(p.First), normalArray, true, lPoint,
                                                                                        false, null);
                                loc = new EsPoint(lPoint);
                                //Apply file transformation
                                if (t != null)
                                    loc.coord = VectorMath.Point3DTran(t, loc.coord);
                                lPoint = null;
                            }
                            normal = new EsUnitVector(normalArray);
                            normalArray = null;
                        }
                        else if (PsUtility.isLine(Convert.ToInt32(p.First)))
                        {
                            EsPoint point1 = new EsPoint();
                            EsPoint point2 = new EsPoint();

                            PsUtility.EdgeGetStartPoint((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)Convert.ToInt32(p.First), ref point1);
                            PsUtility.EdgeGetEndPoint((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)Convert.ToInt32(p.First), ref point2);
                            // For a straight edge the direction runs from the end point to the
                            // start point. It is then reversed again below when it is the view
                            // direction.
                            normal = (point1 - point2).GetUnitVector();                            
                            point1 = null;
                            point2 = null;
                            loc = new EsPoint(e.Mouse3DPoint);
                        }
                        //Apply file transformation
                        if (t != null)
                            normal.coord = VectorMath.Vector3DTran(t, normal.coord);
                        t = null;
                        break;

                    case NODETYPE.REF_AXIS:
                        RefAxisNode refAxisNode = treeNode as RefAxisNode;
                        if (refAxisNode != null)
                        {
                            // Reference axes and planes already give world-space data, so no file
                            // transformation is applied.
                            normal = new EsUnitVector(refAxisNode.GetTransformedNormalDirection().coord);
                            loc = refAxisNode.GetTransformedLocation();                      
                        }
                        break;

                    case NODETYPE.REF_PLANE:
                        RefPlaneNode refPlaneNode = treeNode as RefPlaneNode;
                        if (refPlaneNode != null)
                        {
                            normal = new EsUnitVector(refPlaneNode.GetTransformedNormalDirection().coord);
                            loc = refPlaneNode.GetTransformedLocation();
                        }
                        break;
                }

                // When XDirection has focus, only the bounding rectangle is recomputed. The
                // outline stays as it is.
                if (mouseFocus == MouseFocus.XDirection)
                {
                    if (m_RefDir == null)
                    {
                        m_RefDir = new EsUnitVector();
                    }

                    m_RefDir.coord = normal.coord;

                    m_RefDirPickedPosition = loc;

                    boundsDirCtrl.SetPickedEntity(p);
                    UpdateBoundingRectangle();
                }
                else
                {
                    if (m_ViewDir == null)
                    {
                        m_ViewDir = new DRARINIX.MathUtil.EsUnitVector();
                    }

                    m_ViewDir.coord = normal.coord;

                    m_PickedPosition = loc;

                    footPrintDirCtrl.SetPickedEntity(p);
                    
                    // The picked normal is reversed, so the view looks toward the picked face
                    // instead of away from it.
                    m_ViewDir.ReverseDirection();

                    // After a view direction is picked, focus moves to the reference direction, so
                    // the next pick sets that.
                    mouseFocus = MouseFocus.XDirection;
                    
                    // A new view direction makes the old reference direction meaningless, so it is
                    // dropped before the footprint is computed again.
                    m_RefDir = null;
                    m_RefDirPickedPosition = null;
                    boundsDirCtrl.ClearData();
                    ClearFootPrint(false);
                    CreateFootPrint();
                }
                normal = null;
                loc = null;
            }
            // Always false, so a single pick event sets at most one direction.
            return false;
        }

        /// <summary>
        /// Does Foot print with the input view direction and reference direction
        /// </summary>
        private void CreateFootPrint()
        {
            // With an invalid view or reference direction, the old result and text are cleared and
            // nothing is computed.
            if (!ValidateInputDirections())
            {
                ClearFootPrint(false);
                footPrintLengthTextBox.Text = "";
                footPrintBreadthTextBox.Text = "";
                footPrintAreaTextBox.Text = "";
                return;
            }

            string msg = "Computing Foot Print";
            DRARINIXProcessDialog processDialog = null;
            Thread thread = null;
            // The progress dialog runs on its own thread while the computation blocks this one.
            ShowProgress(msg, ref processDialog, ref thread);

            // This rolls the model back to the mark and frees the previous compute object before a
            // new one is made.
            ClearFootPrintData();
            
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

            bool footPrintResult = false;
            DRARINIXTreeNode treeNode = (DRARINIXTreeNode)CADDocument.GetTree().Nodes[0].RootNode;

            if (treeNode != null && m_ViewDir != null && !m_ViewDir.IsZeroVector())
            {
                // With no reference direction, a zero vector is passed in. UpdateBoundingRectangle
                // does the same.
                if (m_RefDir == null)
                {
                    m_RefDir = new EsUnitVector();
                }
                m_FootPrintCompute = new DRARINIXFootPrintCompute(treeNode, m_ViewDir, m_RefDir);
                m_FootPrintCompute.ConsiderVoids = ConsiderVoidsChkBox.Checked;
                // Errors are not reported by the compute object. A single warning is shown below
                // when it fails.
                bool reportErrors = false;
                footPrintResult = m_FootPrintCompute.DoFootPrinting(reportErrors);

                if (footPrintResult)
                {
                    FillUI();
                    // Adding a body is allowed only when this document has no parent document.
                    if (CADDocument.ParentDocument == null)
                        AddFootPrintBtn.Enabled = true;
                }
            }
            // The progress is closed before the warning box, so the warning is not hidden behind
            // it.
            CloseProgress(ref processDialog, ref thread);

            if (!footPrintResult)
            {
                string appName = CADDocument.MainApplication.GetApplicationName();                
                GeneralUI.ActivateWarningMsgWnd(CADDocument, appName, "Foot Print", "Unable to create foot print.");
                //Clear all
                footPrintLengthTextBox.Text = "";
                footPrintBreadthTextBox.Text = "";
                footPrintAreaTextBox.Text = "";
                this.ClearFootPrintData();
            }

            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Creates new body based on the foot print and adds it to the selected body in the tree. Also
        /// creates a display item node and an associated OpenGL list.
        /// </summary>
        void AddFootPrintBtn_Click(object sender, EventArgs e)
        {
            PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t status = PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.OK; 
            // Sheet bodies are made from the faces of the last computed footprint. This needs
            // m_FootPrintCompute to be non-null, which the enabled state of the button tracks.
            PLMComponents.Parasolid.PK_.Unsafe.BODY_t[] bodies = PsUtility.MakeSheetBody(m_FootPrintCompute.FootPrintFaces, ref status);
            if(status != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.OK)
            {
                GeneralUI.ActivateErrorMsgWnd(this.ParentForm, "EnSuite", "Foot Print error", "Unable to Add Foot Print");
                return;
            }

            int targetBody = 0;
            // When there are several sheet bodies, they are combined into one body through a
            // native array built on the stack.
            if (bodies.Length > 1)
            {
                unsafe
                {                                        
                    PLMComponents.Parasolid.PK_.Unsafe.BODY_t* pbodies = stackalloc PLMComponents.Parasolid.PK_.Unsafe.BODY_t[bodies.Length];
                    for (int i = 0; i < bodies.Length; i++)
                    {
                        pbodies[i] = bodies[i];
                    }
                    targetBody = PsUtility.GetRegionCombineBodies(bodies.Length, pbodies);
                }
            }
            else
            {
                targetBody = (int)bodies[0];
            }
            // With voids off, the inner loop edges are removed, so the added sheet has no holes.
            // This matches the displayed area.
            if (!ConsiderVoidsChkBox.Checked)
                PsUtility.DeleteInnerloopEdges(ref targetBody);

            AddTreeNode(targetBody);
            // The index goes up after naming, so the next body gets a new suffix.
            index++;

            //Create a pmark of the model
            PsUtility.CreatePMark(ref m_psMark);

            // After a successful add, the panel resets for a new footprint, starting with the view
            // direction.
            ClearFootPrint(true);
            footPrintDirCtrl.ClearData();
            boundsDirCtrl.ClearData();
            mouseFocus = MouseFocus.ZDirection;

        }

        /// <summary>
        /// Adds the new Tree Node for the newly created body.Also creates GL list for it.
        /// </summary>
        /// <param name="targetBody">the new body to be created.</param>
        private void AddTreeNode(int targetBody)
        {
            //adding new parasolid item node as a child of the active node
            FileItemNode fileNode = (CADDocument.GetTree()).Nodes[0] as FileItemNode;
            DRARINIX.MelveTor.MelveTor ccetreeExObj = CADDocument.GetMelveTorObject();
            // The name is reused as the COMMENTS property below.
            string nodeName = "footprint_" + index.ToString();
            bool ignoreErrors = false;

            EntityItemNode entityNode = ccetreeExObj.CreateNewNode(fileNode, NODETYPE.PART_ENTITY, nodeName, ref ignoreErrors) as EntityItemNode;
            entityNode.AddEntity((uint)targetBody);

            DRARINIXColor color = new DRARINIXColor();

            color.Red = 0.36470588235294116;
            color.Green = 0.36470588235294116;
            color.Blue = 0.0;

            entityNode.SetColor(color);

            //Tagging footprint entity
            entityNode.Tag = "ES_gen_footprint";
            entityNode.AddInternalProperty(PROPERTY.COMMENTS, nodeName , UNITS.UNITS_NONE, VALUE_TYPE.STRING);

            //mark model state as modified
            if (fileNode.OriginalDataObject != null)
                fileNode.OriginalDataObject.ISMODIFIED = true;

            ((DRARINIX.CADDocuments.Document)CADDocument).DocumentState = DOCUMENTSTATE.DWG_STATE_MODIFIED;

            //display foot print body
            fileNode.CreateDisplayItem();            

            // The GL4 profile appends only the new data. The other renderers tessellate the new
            // entity and regenerate all entities.
            if (CADDocument.DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.DRARINIX_PROFILE_CCEGLTK)
            {
                (CADDocument.CADRenderer as DRARINIX.DisplayComponent.DRARINIXCadGL4OperationsBase).AppendGLData(null, fileNode);
            }
            else
            {
                CADDocuments.DRARINIXNodeGLTools.TessellateDocument(new List<EntityItemNode>() { entityNode }, null);
                CADDocument.ReGenerateAllEntities();
            }

            CADDocument.DisplayControl.ClearSelectedEntities();
            CADDocument.DisplayControl.Fit();
            CADDocument.DisplayControl.RefreshDisplay();
        }

        /// <summary>
        /// Does foot print based on the option selected in ConsiderVoid chkbox
        /// </summary>
        private void ConsiderVoidsChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // When outlines already exist, toggling voids reuses them instead of projecting the
            // model again.
            if (m_FootPrintCompute != null && m_FootPrintCompute.m_bFootPrintComputed)
            {
                string msg = "Computing Foot Print";
                DRARINIXProcessDialog processDialog = null;
                Thread thread = null;
                ShowProgress(msg, ref processDialog, ref thread);

                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

                m_FootPrintCompute.ConsiderVoids = ConsiderVoidsChkBox.Checked;                
                bool footPrintResult = m_FootPrintCompute.DoFootPrintingWithExistingOutLines();

                if (footPrintResult)
                {
                    FillUI();
                    if (CADDocument.ParentDocument == null)
                        AddFootPrintBtn.Enabled = true;
                }
                CloseProgress(ref processDialog, ref thread);

                if (!footPrintResult)
                {
                    string appName = CADDocument.MainApplication.GetApplicationName();
                    GeneralUI.ActivateWarningMsgWnd(CADDocument, appName, "Foot Print", "Unable to create foot print.");
                    //Clear all
                    footPrintLengthTextBox.Text = "";
                    footPrintBreadthTextBox.Text = "";
                    footPrintAreaTextBox.Text = "";
                    this.ClearFootPrintData();
                }
                CADDocument.RefreshDisplay();
                return;
            }
            // With no computed outlines, a full computation runs. It returns early if the
            // directions are invalid.
            CreateFootPrint();
        }

        /// <summary>
        /// Starts the progress bar and waits 
        /// </summary>
        /// <param name="processMsg">The process MSG.</param>
        /// <param name="processDialog">The process Dialog.</param>
        /// <param name="thread">The thread.</param>
        private void ShowProgress(string processMsg, ref DRARINIXProcessDialog processDialog, ref Thread thread)
        {            
            processDialog =  new DRARINIXProcessDialog();
            Form form = Document as Form;
            processDialog.SetupAndShow(form, processMsg);
            thread = new Thread(processDialog.ShowProgress);
            thread.Start();
        }

        /// <summary>
        /// Close the progress window after the execution is completed
        /// </summary>
        /// <param name="processDialog">The process dialog.</param>
        /// <param name="thread">The thread.</param>
        private void CloseProgress(ref DRARINIXProcessDialog processDialog, ref Thread thread)
        {
            if (thread != null)
            {
                // This waits for the progress thread to end before the dialog is finished.
                thread.Join();
                thread = null;
            }
            if (processDialog != null)
            {
                processDialog.Finish();
                processDialog = null;
            }
        }

        /// <summary>
        /// Fills the values Length , Breadth and Area
        /// </summary>
        private void FillUI()
        {
            if (m_FootPrintCompute != null)
            {             
                // Lengths scale by the conversion factor. Area scales by its square. For example,
                // with a factor of 0.1, a length of 250 shows as 25, and an area of 5000 shows as
                // 50.
                double value = m_FootPrintCompute.FootPrintLength * m_dConversionFactor;
                footPrintLengthTextBox.Text = UnitConvert.GetRoundedValueAsString(value, m_iDocumentPrecession) + " " + CADDocument.GetDocumentDisplayUnitAsString();

                value = m_FootPrintCompute.FootPrintBreadth * m_dConversionFactor;
                footPrintBreadthTextBox.Text = UnitConvert.GetRoundedValueAsString(value, m_iDocumentPrecession) + " " + CADDocument.GetDocumentDisplayUnitAsString();

                value = m_FootPrintCompute.FootPrintArea * m_dConversionFactor * m_dConversionFactor;
                footPrintAreaTextBox.Text = UnitConvert.GetRoundedValueAsString(value, m_iDocumentPrecession) + " sq " + CADDocument.GetDocumentDisplayUnitAsString();
            }
        }

        /// <summary>
        /// Clears the foot print.
        /// </summary>
        /// <param name="clearDirs">if set to <c>true</c> [clear dirs].</param>
        private void ClearFootPrint(bool clearDirs)
        {
            // The directions are dropped only when the work is done, or when the view direction is
            // cleared. A recompute keeps them.
            if (clearDirs)//To be cleared after putting in document ...
            {
                m_ViewDir = null;
                m_RefDir = null;
                m_PickedPosition = null;
                m_RefDirPickedPosition = null;
            }

            ClearFootPrintData();
            AddFootPrintBtn.Enabled = false;
            footPrintLengthTextBox.Text = "";
            footPrintBreadthTextBox.Text = "";
            footPrintAreaTextBox.Text = "";

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Clears the foot print data.
        /// </summary>
        private void ClearFootPrintData()
        {
            // The rollback is done only when a compute object exists, meaning geometry may have
            // been made since the mark.
            if (m_FootPrintCompute != null)
            {
                //Go back to pristine model state
                PsUtility.GotoPmark(m_psMark);
                PsUtility.DeletePMark(m_psMark);
                // A new mark is taken at once, so a mark always exists for the next rollback and
                // for End.
                PsUtility.CreatePMark(ref m_psMark);

                m_FootPrintCompute.Release();
                m_FootPrintCompute = null;
            }           
        }

        #region EventHandlers
       
        /// <summary>
        /// Gets the p OnPickValidate.
        /// </summary>
        /// <value>The PickValidate.</value>
        public OnPickValidate PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }

        /// <summary>
        /// User can define the entities to pick by setting this property in the array list collection.
        /// This property will always be called just before picking the entity.
        /// </summary>
        /// <param name="pickedents">Entities that are allowed to be picked</param>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // The allowed pick types come from the view direction control, even when the reference
            // direction has focus.
            footPrintDirCtrl.PickValidate(ref pickedents);
        }

        /// <summary>
        /// Called when [tree node selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="node">The node.</param>
        /// <returns>true if another node can be selected.False to block the selection of another tree node</returns>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Returning false keeps the tree from changing selection while the panel is open.
            return false; //return false to block the tree being selected
        }

        /// <summary>
        /// Called when [tree lost focus].
        /// </summary>
        public void OnTreeLostFocus()
        {
            //will be called when the tree is selected again
        }

        /// <summary>
        /// Handles the Click event of the closeButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void closeButton_Click(object sender, EventArgs e)
        {
            if (CADDocument != null)
                CADDocument.ResetFeature();
        }

        /// <summary>
        /// Handles the FocusInfoEvent event of the DirectionCtrl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="info">The InfoEventArgs instance containing the event data.</param>
        private void DirectionCtrl_FocusInfoEvent(object sender, object info)
        {
            DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl directionCtrl =
                sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
            if (directionCtrl != null)
            {
                string directionCtrlName = directionCtrl.Name;
                switch (directionCtrlName)
                {
                    case "boundsDirCtrl":
                        // The name of the focused control decides the target of the next pick.
                        mouseFocus = MouseFocus.XDirection;
                        break;

                    case "footPrintDirCtrl":
                        mouseFocus = MouseFocus.ZDirection;
                        break;
                }
            }

        }

        /// <summary>
        /// Handles the FlipEvent event of the DirectionCtrl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DirectionCtrl_FlipEvent(object sender, EventArgs e)
        {
            DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl directionCtrl =
                sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
            if( directionCtrl != null )
            {
                string directionCtrlName = directionCtrl.Name;
                switch (directionCtrlName)
                {
                    case "boundsDirCtrl":
                        // Flipping the reference direction moves only the bounding rectangle.
                        // Flipping the view direction forces a full recompute.
                        if (m_RefDir != null)
                        {
                            m_RefDir.ReverseDirection();
                            UpdateBoundingRectangle();
                        }
                        break;

                    case "footPrintDirCtrl":
                        if (m_ViewDir != null)
                        {
                            m_ViewDir.ReverseDirection();
                        }
                        ClearFootPrint(false);
                        CreateFootPrint();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the DirectionCtrlOnDataClearEvent event of the DirectionCtrl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        private void DirectionCtrl_DirectionCtrlOnDataClearEvent(object sender)
        {
            DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl directionCtrl =
                sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
            if (directionCtrl != null)
            {
                CADDocument.ClearSelectedEntities();
                string directionCtrlName = directionCtrl.Name;
                switch (directionCtrlName)
                {
                    case "boundsDirCtrl":
                        // Clearing the reference direction keeps the outline and resets the
                        // rectangle to no reference.
                        m_RefDir = null;
                        m_RefDirPickedPosition = null;
                        UpdateBoundingRectangle();
                        break;

                    case "footPrintDirCtrl":
                        // Clearing the view direction invalidates everything, including the
                        // reference direction.
                        ClearFootPrint(true);
                        boundsDirCtrl.ClearData();
                        break;
                }
            } 
        }

        /// <summary>
        /// Handles the InfoValueChangedEvent event of the footPrintDirCtrl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void footPrintDirCtrl_InfoValueChangedEvent(object sender, EventArgs e)
        {
            m_ViewDir = null;
            m_ViewDir = new EsUnitVector(Convert.ToDouble(footPrintDirCtrl.X_Direction.ToString()),
                                     Convert.ToDouble(footPrintDirCtrl.Y_Direction.ToString()),
                                     Convert.ToDouble(footPrintDirCtrl.Z_Direction.ToString()));

            // A typed zero view direction also clears the reference direction. CreateFootPrint
            // then fails validation and clears the results.
            if (m_ViewDir.IsZeroVector())
            {
                CADDocument.ClearSelectedEntities();
                m_RefDir = null;
                m_RefDirPickedPosition = null;
                boundsDirCtrl.ClearData();
            }
            ClearFootPrint(false);
            CreateFootPrint();
        }

        /// <summary>
        /// Handles the InfoValueChangedEvent event of the boundsDirCtrl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void boundsDirCtrl_InfoValueChangedEvent(object sender, EventArgs e)
        {
            if (m_RefDir != null)
            {
                m_RefDir = null;
            }

            m_RefDir = new EsUnitVector(Convert.ToDouble(boundsDirCtrl.X_Direction.ToString()),
                                     Convert.ToDouble(boundsDirCtrl.Y_Direction.ToString()),
                                     Convert.ToDouble(boundsDirCtrl.Z_Direction.ToString()));

            // A typed reference direction needs an arrow anchor. The view-direction pick point is
            // used when there is one, otherwise the origin.
            if (m_RefDirPickedPosition == null)
            {
                if (m_PickedPosition != null)
                    m_RefDirPickedPosition = new EsPoint(m_PickedPosition.coord);
                else
                    m_RefDirPickedPosition = new EsPoint();
            }                

            UpdateBoundingRectangle();
        }

        /// <summary>
        /// Handles the Enter event of the footPrintTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void footPrintTextBox_Enter(object sender, EventArgs e)
        {
            // Highlighting needs computed data. The area box has no highlight.
            if (m_FootPrintCompute == null)
                return;
            DRARINIX.LorlaLio.DRARINIXEditBox textBox = sender as DRARINIX.LorlaLio.DRARINIXEditBox;
            switch (textBox.Name)
            {
                case "footPrintLengthTextBox":
                    m_FootPrintCompute.HighlightLength();
                    break;
                case "footPrintBreadthTextBox":
                    m_FootPrintCompute.HighlightBreadth();
                    break;
            }

            // Deleting the display list makes the next ReDraw rebuild it with the highlight list.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

            Document.RefreshDisplay();
        }

        /// <summary>
        /// Handles the Leave event of the footPrintTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void footPrintTextBox_Leave(object sender, EventArgs e)
        {
            if (m_FootPrintCompute == null)
                return;
            // Leaving the box removes the length or breadth highlight.
            m_FootPrintCompute.ClearLengthList();

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

            Document.RefreshDisplay();
        }
        
        #endregion

        /// <summary>
        /// Check if View Direction is zero and Reference Direction is perpendicular to View Direction
        /// </summary>
        /// <returns></returns>
        private bool ValidateInputDirections()
        {
            if (m_ViewDir == null || m_ViewDir.IsZeroVector())
                return false;

            // A reference direction is made perpendicular to the view direction. A reference that
            // already is perpendicular, within 1e-8, is kept.
            if (m_RefDir != null && !(MathUtility.EQ_0((m_RefDir % m_ViewDir), 1.0E-8)))
            {
                EsVector vec1 = m_RefDir * m_ViewDir;//cross product
                vec1.Normalize();
                // Crossing twice with the view direction leaves the in-plane component, reversed.
                // For view (0,0,1) and reference (1,0,1), the first cross gives (0,-1,0), and
                // crossing that with the view gives (-1,0,0).
                m_RefDir = (vec1 * m_ViewDir).GetUnitVector();
                vec1 = null;
                // If the result is still not perpendicular, the input is rejected.
                if (!(MathUtility.EQ_0((m_RefDir % m_ViewDir),1.0E-8)))
                    return false;                
            }
            return true;
        }

        /// <summary>
        /// Update boundin rectangle with new reference direction
        /// </summary>
        private void UpdateBoundingRectangle()
        {
            if (m_FootPrintCompute == null)
                return;
            
            // The direction is copied into the compute object's vector, not shared with it.
            if (m_RefDir != null)
                m_FootPrintCompute.RefDirection.coord = m_RefDir.coord;
            else
            {
                m_FootPrintCompute.RefDirection.i = 0.0;
                m_FootPrintCompute.RefDirection.j = 0.0;
                m_FootPrintCompute.RefDirection.k = 0.0;
            }
            // The text is refreshed only if a rectangle was made. Otherwise the old values stay.
            if (m_FootPrintCompute.MakeBoundingRectangle())
                FillUI();

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

            Document.RefreshDisplay();
        }   
    }
}
