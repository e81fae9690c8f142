using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win.Misc;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using TextBox = System.Windows.Controls.TextBox;

namespace DRARINIX.TalviNix
{
    public partial class
        WPFFootPrint : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        enum MouseFocus
        {
            XDirection,
            ZDirection
        }

        private int index = 1;

        #region Member Variables
        EsUnitVector m_RefDir;

        EsUnitVector m_ViewDir;

        DRARINIXFootPrintCompute m_FootPrintCompute;

        int m_iDocumentPrecession;

        double m_dConversionFactor;

        EsPoint m_PickedPosition;
        EsPoint m_RefDirPickedPosition;

        int m_psMark = 0;

        MouseFocus mouseFocus;
        #endregion

        #region Component System
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private DRARINIXDirectionControl footPrintDirCtrl;
        private WPFGroupBox drarinixGroupBox2;
        private WPFLabel drarinixLabel2;
        private WPFEditBox footPrintAreaTextBox;
        private WPFLabel drarinixLabel1;
        private WPFLabel drarinixLabel4;
        private WPFEditBox footPrintBreadthTextBox;
        private WPFLabel drarinixLabel3;
        private WPFEditBox footPrintLengthTextBox;
        private DRARINIXDirectionControl boundsDirCtrl;
        private WPFFootPrintUC footPrintHost;
        private WPFButton AddfootprintBtn;
        private WPFCheckBox ConsiderVoidsChkBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            footPrintHost = new WPFFootPrintUC();
            this.boundsDirCtrl = new DRARINIXDirectionControl();
            boundsDirCtrl = footPrintHost.boundsDirCtrl;
            this.footPrintDirCtrl = new DRARINIXDirectionControl();
            footPrintDirCtrl = footPrintHost.footPrintDirCtrl;
            drarinixGroupBox2 = new WPFGroupBox();
            drarinixGroupBox2 = footPrintHost.drarinixGroupBox2;
            this.drarinixLabel4 = new WPFLabel();
            drarinixLabel4 = footPrintHost.drarinixLabel4;
            this.footPrintBreadthTextBox = new WPFEditBox();
            footPrintBreadthTextBox = footPrintHost.footPrintBreadthTextBox;
            footPrintBreadthTextBox.GotFocus += FootPrintTextBox_GotFocus;
            footPrintBreadthTextBox.LostFocus += FootPrintTextBox_LostFocus;
            this.drarinixLabel3 = new WPFLabel();
            drarinixLabel3 = footPrintHost.drarinixLabel3;
            this.footPrintLengthTextBox = new WPFEditBox();
            footPrintLengthTextBox = footPrintHost.footPrintLengthTextBox;
            footPrintLengthTextBox.GotFocus += FootPrintTextBox_GotFocus;
            footPrintLengthTextBox.LostFocus += FootPrintTextBox_LostFocus;
            this.drarinixLabel1 = new WPFLabel();
            drarinixLabel1 = footPrintHost.drarinixLabel1;
            this.drarinixLabel2 = new WPFLabel();
            drarinixLabel2 = footPrintHost.drarinixLabel2;
            this.footPrintAreaTextBox = new WPFEditBox();
            footPrintAreaTextBox = footPrintHost.footPrintAreaTextBox;
            AddfootprintBtn = new WPFButton();
            ConsiderVoidsChkBox = new WPFCheckBox();

            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintBreadthTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintLengthTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintAreaTextBox)).BeginInit();

            this.myDialog.SuspendLayout();
            this.SuspendLayout();


            #region Ok, Cancel, Help Buttons

            //
            // OK Button
            //
            Ok.Location = new System.Drawing.Point(-2378, -1000);
            Ok.Visible = false;

            //
            // Cancel Button
            //
            Cancel.Location = new System.Drawing.Point(-2378, -1000);
            Cancel.Visible = false;

            //
            // Help Button
            //
            helpButton.Location = new System.Drawing.Point(165, 0);
            helpButton.Visible = false;
            #endregion

            boundsDirCtrl.Label_Text = "Bounds reference direction";
            boundsDirCtrl.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionControl.DirectionCtrlDataCleared(DirectionCtrl_DirectionCtrlOnDataClearEvent);
            boundsDirCtrl.InfoValueChangedEvent += boundsDirCtrl_InfoValueChangedEvent;
            boundsDirCtrl.FlipEvent += DirectionCtrl_FlipEvent;
            boundsDirCtrl.FocusInfoEvent += DirectionCtrl_FocusInfoEvent;

            footPrintDirCtrl.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionControl.DirectionCtrlDataCleared(DirectionCtrl_DirectionCtrlOnDataClearEvent);
            footPrintDirCtrl.InfoValueChangedEvent += footPrintDirCtrl_InfoValueChangedEvent;
            footPrintDirCtrl.FlipEvent += DirectionCtrl_FlipEvent;
            footPrintDirCtrl.FocusInfoEvent += DirectionCtrl_FocusInfoEvent;

            //
            // myDialog
            //
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;

            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(helpButton, 0);

            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = footPrintHost;

            ConsiderVoidsChkBox = footPrintHost.ConsiderVoidsChkBox;
            ConsiderVoidsChkBox.Checked += ConsiderVoidsChkBox_Checked;
            ConsiderVoidsChkBox.Unchecked += ConsiderVoidsChkBox_Checked;

            AddfootprintBtn = footPrintHost.AddfpBtn;
            AddfootprintBtn.Click += AddfootprintBtn_Click;


            //
            // WPFCCEFootPrint
            //

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            this.Name = "DRARINIXFootPrint";
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.Width = 203;
            
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintBreadthTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintLengthTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintAreaTextBox)).EndInit();
            this.myDialog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        #endregion

        #endregion

        #region Constructor
        public WPFFootPrint()
        {
            InitializeComponent();
        }
        #endregion

        public void ReDraw()
        {
            #region Document Precession
            ChangeUnitsDynamically();
            #endregion
            if (m_featureDisplayNode == null)
            {
                return;
            }
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);

            if (m_FootPrintCompute != null && GlUtility.IsGLList(m_FootPrintCompute.FootPrintGlList))
            {
                GlUtility.CallList(m_FootPrintCompute.FootPrintGlList);
            }

            if (m_FootPrintCompute != null && GlUtility.IsGLList(m_FootPrintCompute.FootPrintBoxList))
            {
                GlUtility.CallList(m_FootPrintCompute.FootPrintBoxList);
            }

            if (m_FootPrintCompute != null && GlUtility.IsGLList(m_FootPrintCompute.FootPrintHighlightGLList))
            {
                GlUtility.CallList(m_FootPrintCompute.FootPrintHighlightGLList);
            }

            GlUtility.GlSettingsON();
            if (m_PickedPosition != null && m_ViewDir != null)
            {
                GlUtility.DrawArrow(m_PickedPosition.coord, m_ViewDir.coord, true, 50);
            }

            if (m_RefDirPickedPosition != null && m_RefDir != null)
            {
                GlUtility.DrawArrow(m_RefDirPickedPosition.coord, m_RefDir.coord, true, 50, new[] { 1f, 0f, 0f, 1f });
            }
            GlUtility.GLSettingsOFF();

            GlUtility.EndList();
        }

        #region Process handlers
        private void ChangeUnitsDynamically()
        {
            double dConFac = 0;
            int iPrecession = 3;
            dConFac = CADDocument.GetDisplayConverFactor();
            iPrecession = CADDocument.GetDocumentPrecession();
            if ((m_iDocumentPrecession != iPrecession) || (m_dConversionFactor != dConFac))
            {
                m_iDocumentPrecession = iPrecession;
                m_dConversionFactor = dConFac;
                FillUI();
            }
        }

        public void Initialize()
        {
            Dock = DockStyle.Fill;
            CreateFeatureDisplayNode();

            SetPickFilter(198);
            mouseFocus = MouseFocus.ZDirection;

            m_dConversionFactor = CADDocument.GetDisplayConverFactor();
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();

            CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_REAL;

            PsUtility.CreatePMark(ref m_psMark);
        }

        public void End()
        {
            ClearFootPrint(true);
            PsUtility.GotoPmark(m_psMark);
            PsUtility.DeletePMark(m_psMark);
            ClearFeatureDisplayNode();
        }

        public string GetFeatureName()
        {
            return "DRARINIXFootPrint";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public int GetFeatureUIHeight()
        {
            return 253; 
        }
        #endregion

        #region Pick Handlers
        public OnPickSelected pickProperty
        {
            get
            {
                return PickedEntity;
            }
        }
        
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs != null && e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode pickedNode = new DRARINIXTreeNode();
                Pair pickedPsID = new Pair();
                pickedPsID = e.PsIDs[0] as Pair;
                pickedNode = pickedPsID.Second as DRARINIXTreeNode;

                EsUnitVector pickedDir = null;
                EsPoint refPosition = null;

                switch (pickedNode.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.ENTITY_TYPE_NODE:
                        {
                            double[,] tran = (pickedNode.Parent as FileItemNode).GetTransformation_Cum();
                            if (PsUtility.IsFace(Convert.ToInt32(pickedPsID.First)))
                            {
                                double[] normal = new double[3];
                                if (PsUtility.IsPlanarFace(Convert.ToInt32(pickedPsID.First)))
                                {
                                    PsUtility.FaceGetNormal(Convert.ToInt32(pickedPsID.First), normal);
                                    refPosition = new EsPoint(e.Mouse3DPoint);
                                }
                                else
                                {
                                    double[] location = new double[3];
                                    PsUtility.FaceGetAxisLocationAndRefDir(Convert.ToInt32(pickedPsID.First), normal, true,
                                                                           location, false, null);
                                    refPosition = new EsPoint(location);
                                    if (tran != null)
                                    {
                                        refPosition.coord = VectorMath.Point3DTran(tran, refPosition.coord);
                                    }
                                    location = null;

                                }
                                pickedDir = new EsUnitVector(normal);
                                normal = null;
                            }
                            else if (PsUtility.isLine(Convert.ToInt32(pickedPsID.First)))
                            {
                                EsPoint ptStart = new EsPoint();
                                EsPoint ptEnd = new EsPoint();
                                PsUtility.EdgeGetStartPoint((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)Convert.ToInt32(pickedPsID.First), ref ptStart);
                                PsUtility.EdgeGetEndPoint((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)Convert.ToInt32(pickedPsID.First), ref ptEnd);
                                pickedDir = (ptStart - ptEnd).GetUnitVector();

                                ptStart = null;
                                ptEnd = null;
                                refPosition = new EsPoint(e.Mouse3DPoint);
                            }
                            if (tran != null)
                            {
                                pickedDir.coord = VectorMath.Vector3DTran(tran, pickedDir.coord);
                            }
                            tran = null;
                        }
                        break;
                    case UnifiedInterop.NODETYPE.REFERENCE_AXIS_NODE:
                        {
                            RefAxisNode node = pickedNode as RefAxisNode;
                            if (node != null)
                            {
                                pickedDir = new EsUnitVector(node.GetTransformedNormalDirection().coord);
                                refPosition = node.GetTransformedLocation();
                            }
                        }
                        break;
                    case UnifiedInterop.NODETYPE.REFERENCE_PLANE_NODE:
                        {
                            RefPlaneNode node = pickedNode as RefPlaneNode;
                            if (node != null)
                            {
                                pickedDir = new EsUnitVector(node.GetTransformedNormalDirection().coord);
                                refPosition = node.GetTransformedLocation();
                            }
                        }
                        break;
                }
                if (mouseFocus == MouseFocus.XDirection)
                {
                    if (m_RefDir == null)
                    {
                        m_RefDir = new EsUnitVector();
                    }
                    m_RefDir.coord = pickedDir.coord;
                    m_RefDirPickedPosition = refPosition;
                    boundsDirCtrl.SetPickedEntity(pickedPsID);
                    UpdateBoundingRectangle();

                }
                else
                {
                    if (m_ViewDir == null)
                    {
                        m_ViewDir = new EsUnitVector();
                    }
                    m_ViewDir.coord = pickedDir.coord;
                    m_PickedPosition = refPosition;
                    footPrintDirCtrl.SetPickedEntity(pickedPsID);
                    m_ViewDir.ReverseDirection();
                    mouseFocus = MouseFocus.XDirection;
                    m_RefDir = null;
                    m_RefDirPickedPosition = null;
                    boundsDirCtrl.ClearData();
                    ClearFootPrint(false);
                    CreateFootPrint();
                }
                pickedDir = null;
                refPosition = null;
            }
            return false;
        }
        #endregion

        #region Other functions
        /// <summary>
        /// Create foot print for the given input data
        /// </summary>
        private void CreateFootPrint()
        {
            if (!ValidateInputDirections())
            {
                ClearFootPrint(false);
                footPrintLengthTextBox.Text = "";
                footPrintBreadthTextBox.Text = "";
                footPrintAreaTextBox.Text = "";
                return;
            }

            #region "Computing FootPrint..."
            string sMessage = "Computing Foot Print";
            DRARINIXProcessDialog ocProgress = null;
            System.Threading.Thread objSplashThread = null;
            ShowProgress(sMessage, ref ocProgress, ref objSplashThread); 
            #endregion

            ClearFootPrintData();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            bool isFootPrintOk = false;
            DRARINIXTreeNode docRootNode = (DRARINIXTreeNode)this.CADDocument.GetTree().Nodes[0].RootNode;
            if (docRootNode != null && m_ViewDir !=null && !m_ViewDir.IsZeroVector())
            {
                if (m_RefDir == null)
                {
                    m_RefDir = new EsUnitVector();
                }
                m_FootPrintCompute = new DRARINIXFootPrintCompute(docRootNode, m_ViewDir, m_RefDir);
                m_FootPrintCompute.ConsiderVoids = ConsiderVoidsChkBox.IsChecked.Value;
                bool bConsiderVoids = false;
                isFootPrintOk = m_FootPrintCompute.DoFootPrinting(bConsiderVoids);
                if (isFootPrintOk)
                {
                    FillUI();
                        if ((CADDocument.ParentDocument == null))
                        {
                            AddfootprintBtn.IsEnabled = true;
                        }
                }
            }

            #region Close_Progress
            CloseProgress(ref ocProgress, ref objSplashThread); 
            #endregion

            if (!isFootPrintOk)
            {
                String strApplicationName = this.CADDocument.MainApplication.GetApplicationName();
                GeneralUI.ActivateWarningMsgWnd(this.CADDocument, strApplicationName, "Foot Print", "Unable to create foot print.");
                footPrintLengthTextBox.Text = "";
                footPrintBreadthTextBox.Text = "";
                footPrintAreaTextBox.Text = ""; 
                ClearFootPrintData();
            }
            this.CADDocument.RefreshDisplay();
        }
        /// <summary>
        /// Show Progress bar Message
        /// </summary>
        private void ShowProgress(string processMsg, ref DRARINIXProcessDialog processDialog, ref System.Threading.Thread thread)
        {
            processDialog = new DRARINIXProcessDialog();
            System.Windows.Forms.Form oParent = this.Document as System.Windows.Forms.Form;
            processDialog.SetupAndShow(oParent, processMsg);
            thread = new System.Threading.Thread(processDialog.ShowProgress);
            thread.Start();
        }
        /// <summary>
        /// Close Progress bar Message
        /// </summary>
        private void CloseProgress(ref DRARINIXProcessDialog processDialog, ref System.Threading.Thread thread)
        {
            if (thread != null)
            {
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
        /// Fill UI
        /// </summary>
        private void FillUI()
        {
            if (m_FootPrintCompute != null)
            {
                double dLength = m_FootPrintCompute.FootPrintLength* m_dConversionFactor;
                footPrintLengthTextBox.Text = UnitConvert.GetRoundedValueAsString(dLength, m_iDocumentPrecession) + " " + CADDocument.GetDocumentDisplayUnitAsString();
                dLength = m_FootPrintCompute.FootPrintBreadth * m_dConversionFactor;
                footPrintBreadthTextBox.Text = UnitConvert.GetRoundedValueAsString(dLength, m_iDocumentPrecession) + " " + CADDocument.GetDocumentDisplayUnitAsString();
                dLength = m_FootPrintCompute.FootPrintArea*m_dConversionFactor*m_dConversionFactor;
                footPrintAreaTextBox.Text = UnitConvert.GetRoundedValueAsString(dLength, m_iDocumentPrecession) + " sq " + CADDocument.GetDocumentDisplayUnitAsString();
            }
        }
        /// <summary>
        /// Clear Foot Print
        /// </summary>
        private void ClearFootPrint(bool bClearDirs)
        {
            if (bClearDirs)
            {
                m_ViewDir = null;
                m_RefDir = null;
                m_PickedPosition = null;
                m_RefDirPickedPosition = null;
            }
            ClearFootPrintData();
            AddfootprintBtn.IsEnabled = false;
            footPrintLengthTextBox.Text = "";
            footPrintBreadthTextBox.Text = "";
            footPrintAreaTextBox.Text = "";
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            this.Document.RefreshDisplay();
        }
        /// <summary>
        /// Clear Foot Print data
        /// </summary>
        private void ClearFootPrintData()
        {
            if (m_FootPrintCompute != null)
            {
                PsUtility.GotoPmark(m_psMark);
                PsUtility.DeletePMark(m_psMark);
                PsUtility.CreatePMark(ref m_psMark);
                m_FootPrintCompute.Release();
                m_FootPrintCompute = null;
            }
        }
        #endregion

        #region Pick Validate Handler
        public OnPickValidate PickValidate
        {
            get
            {
                return PickedEntityValidate;
            }
        }

        public void PickedEntityValidate(ref System.Collections.ArrayList pickedents)
        {
            footPrintDirCtrl.PickValidate(ref pickedents);
        }
        #endregion

        #region FootPrint Creation Handlers
        private unsafe void AddfootprintBtn_Click(object sender, RoutedEventArgs e)
        {
            PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t result = PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.no_errors;
            PLMComponents.Parasolid.PK_.Unsafe.BODY_t[] targets = PsUtility.MakeSheetBody(m_FootPrintCompute.FootPrintFaces, ref result);
             if(result != PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.no_errors)
             {
                 GeneralUI.ActivateErrorMsgWnd(ParentForm, "EnSuite", "Foot Print error", "Unable to Add Foot Print");
                 return;
             }
            var target = 0;
            if (targets.Length > 1)
            {
                PLMComponents.Parasolid.PK_.Unsafe.BODY_t* faceptr =
                    stackalloc PLMComponents.Parasolid.PK_.Unsafe.BODY_t[targets.Length];
                for (int i = 0; i < targets.Length; i++)
                {
                    faceptr[i] = targets[i];
                }
                target = PsUtility.GetRegionCombineBodies(targets.Length, faceptr);
            }
            else
            {
                target = (int)targets[0];
            }

            if (!ConsiderVoidsChkBox.IsChecked.Value)
            {
                PsUtility.DeleteInnerloopEdges(ref target);
            }
            AddTreeNode(target);
            index++;
            PsUtility.CreatePMark(ref m_psMark);
            ClearFootPrint(true);
            footPrintDirCtrl.ClearData();
            boundsDirCtrl.ClearData();
            mouseFocus = MouseFocus.ZDirection;
        }

        private void AddTreeNode(int targetBody)
        {
            var fileNode = CADDocument.GetTree().Nodes[0] as FileItemNode;
            MelveTor.MelveTor exchangeObj = CADDocument.GetMelveTorObject();
            
            string fp = "footprint_" + index;
            bool created = false;
            var footprintNode = exchangeObj.CreateNewNode(fileNode, UnifiedInterop.NODETYPE.ENTITY_TYPE_NODE,
                fp, ref created) as EntityItemNode;
            footprintNode.AddEntity((uint)targetBody);
            var color = new UnifiedInterop.DRARINIXColor
            {
                Red = (double)93 / 255,
                Green = (double)93 / 255,
                Blue = (double)0 / 255
            };
            footprintNode.SetColor(color);
            footprintNode.Tag = "ES_gen_footprint";
            footprintNode.AddInternalProperty(UnifiedInterop.PROPERTY.TITLE, fp, UnifiedInterop.UNITS.NOUNIT,
                UnifiedInterop.VALUE_TYPE.STRING);
            if (fileNode.OriginalDataObject != null)
            {
                fileNode.OriginalDataObject.ISMODIFIED = true;
            }
            (CADDocument as CADDocuments.Document).DocumentState = DOCUMENTSTATE.TREE_FORMED;
            fileNode.CreateDisplayItem();
            if (CADDocument.DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.CORE_PROFILE)
            {
                (CADDocument.CADRenderer as DisplayComponent.DRARINIXCadGL4OperationsBase).AppendGLData(null, fileNode);
            }
            else
            {
                CADDocuments.DRARINIXNodeGLTools.TessellateDocument(new List<EntityItemNode>(1) { footprintNode }, null);
                CADDocument.ReGenerateAllEntities();
            }

            CADDocument.DisplayControl.ClearSelectedEntities();
            CADDocument.DisplayControl.Fit();
            CADDocument.DisplayControl.RefreshDisplay();
        }

        private void ConsiderVoidsChkBox_Checked(object sender, RoutedEventArgs e)
        {
            if (m_FootPrintCompute != null && m_FootPrintCompute.m_bFootPrintComputed)
            {
                #region "Computing FootPrint..."
                string sMessage = "Computing Foot Print";
                DRARINIXProcessDialog ocProgress = null;
                System.Threading.Thread objSplashThread = null;
                ShowProgress(sMessage, ref ocProgress, ref objSplashThread);
                #endregion

                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                }
                m_FootPrintCompute.ConsiderVoids = ConsiderVoidsChkBox.IsChecked.Value;
                bool isFootPrintOk = m_FootPrintCompute.DoFootPrintingWithExistingOutLines();
                if (isFootPrintOk)
                {
                    FillUI();
                    if ((CADDocument.ParentDocument == null))
                    {
                        AddfootprintBtn.IsEnabled = true;
                    }
                }

                #region Close_Progress
                CloseProgress(ref ocProgress, ref objSplashThread);
                #endregion

                if (!isFootPrintOk)
                {
                    String strApplicationName = this.CADDocument.MainApplication.GetApplicationName();
                    GeneralUI.ActivateWarningMsgWnd(this.CADDocument, strApplicationName, "Foot Print", "Unable to create foot print.");
                    footPrintLengthTextBox.Text = "";
                    footPrintBreadthTextBox.Text = "";
                    footPrintAreaTextBox.Text = "";
                    ClearFootPrintData();
                }
                this.CADDocument.RefreshDisplay();
            }
            else
            {
                CreateFootPrint();
            }
        }
        #endregion

        #region OnTreeEvents
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            return false;
        }


        public void OnTreeLostFocus()
        {

        }
        #endregion


        #region Control Event Handlers
        private void DirectionCtrl_FocusInfoEvent(object sender, object info)
        {
            var ctrl = sender as DRARINIXDirectionControl;
            if (ctrl != null)
            {
                switch (ctrl.Name)
                {
                    case "boundsDirCtrl":
                        this.mouseFocus = MouseFocus.XDirection;
                        break;
                    case "footPrintDirCtrl":
                        this.mouseFocus = MouseFocus.ZDirection;
                        break;
                }
            }
        }

        private void DirectionCtrl_FlipEvent(object sender, EventArgs e)
        {
            var ctrl = sender as DRARINIXDirectionControl;
            if (ctrl != null)
            {
                switch (ctrl.Name)
                {
                    case "boundsDirCtrl":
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

        private void DirectionCtrl_DirectionCtrlOnDataClearEvent(object sender)
        {
            var ctrl = sender as DRARINIXDirectionControl;
            if (ctrl != null)
            {
                CADDocument.ClearSelectedEntities();
                switch (ctrl.Name)
                {
                    case "boundsDirCtrl":
                        m_RefDir = null;
                        m_RefDirPickedPosition = null;
                        UpdateBoundingRectangle();
                        break;
                    case "footPrintDirCtrl":
                        ClearFootPrint(true);
                        boundsDirCtrl.ClearData();
                        break;
                }
            }
        }

        private void footPrintDirCtrl_InfoValueChangedEvent(object sender, EventArgs e)
        {
            m_ViewDir = null;
            m_ViewDir = new EsUnitVector(Convert.ToDouble(footPrintDirCtrl.X_Direction.ToString()),
                                          Convert.ToDouble(footPrintDirCtrl.Y_Direction.ToString()),
                                          Convert.ToDouble(footPrintDirCtrl.Z_Direction.ToString()));
            if (m_ViewDir.IsZeroVector())
            {
                CADDocument.ClearSelectedEntities();
                m_RefDir = null;
                m_RefDirPickedPosition = null;
                boundsDirCtrl.ClearData(); 
            }

            ClearFootPrint(false);
            CreateFootPrint();
            footPrintDirCtrl.directionX.Focus();
        }

        private void boundsDirCtrl_InfoValueChangedEvent(object sender, EventArgs e)
        {
            if (m_RefDir != null)
            {
                m_RefDir = null;
            }
            m_RefDir = new EsUnitVector(Convert.ToDouble(boundsDirCtrl.X_Direction.ToString()),
                                          Convert.ToDouble(boundsDirCtrl.Y_Direction.ToString()),
                                          Convert.ToDouble(boundsDirCtrl.Z_Direction.ToString()));
            if (m_RefDirPickedPosition == null)
            {
                if (m_PickedPosition != null)
                {
                    m_RefDirPickedPosition = new EsPoint(m_PickedPosition.coord);
                }
                else
                {
                    m_RefDirPickedPosition = new EsPoint();
                }
            }
            UpdateBoundingRectangle();
        }

        private void FootPrintTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (m_FootPrintCompute == null)
            {
                return;
            }
            string name = (sender as WPFEditBox).Name;
            switch (name)
            {
                    case "footPrintLengthTextBox":
                    m_FootPrintCompute.HighlightLength();
                    break;
                case "footPrintBreadthTextBox":
                    m_FootPrintCompute.HighlightBreadth();
                    break;
                default:
                    break;
            }
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            this.Document.RefreshDisplay();
        }
        
        private void FootPrintTextBox_LostFocus(object sender, EventArgs e)
        {
            if (m_FootPrintCompute == null)
            {
                return;
            }
            m_FootPrintCompute.ClearLengthList();
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            this.Document.RefreshDisplay();
        }

        #endregion

        /// <summary>
        /// Validate input directions.
        /// </summary>
        private bool ValidateInputDirections()
        {
            if (m_ViewDir == null || m_ViewDir.IsZeroVector())
            {
                return false;
            }
            if (m_RefDir != null && !MathUtility.EQ_0(m_RefDir % m_ViewDir, 1e-08))
            {
                EsVector refVector = m_RefDir * m_ViewDir;
                refVector.Normalize();
                m_RefDir =(refVector*m_ViewDir).GetUnitVector();
                refVector = null;
                if (!MathUtility.EQ_0(m_RefDir % m_ViewDir, 1e-08))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Update Bounding Rectangle
        /// </summary>
        private void UpdateBoundingRectangle()
        {
            if (m_FootPrintCompute == null)
            {
                return;
            }
            if (m_RefDir != null)
            {
                m_FootPrintCompute.RefDirection.coord = m_RefDir.coord;
            }
            else
            {
                m_FootPrintCompute.RefDirection.i = 0;
                m_FootPrintCompute.RefDirection.j = 0;
                m_FootPrintCompute.RefDirection.k = 0;
            }
            
            if (m_FootPrintCompute.MakeBoundingRectangle())
            {
                FillUI();
            }
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            this.Document.RefreshDisplay();
        }

    }
}
