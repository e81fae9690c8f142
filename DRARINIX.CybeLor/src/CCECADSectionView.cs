/*
 * A section-view panel for CAD documents that adds a "Sectioned Part Data" group to the base
 * section view, showing area, perimeter and one-sided volume. It also handles three toolbar tools.
 * Tool clicks are routed through ProcessCADSectionViewOptions. Each tool builds a plane entity
 * from the clip settings and passes its id to subscribers of the public events, which return
 * property strings or an outline wire node. That node is kept in m_OutLineWireNode and compiled
 * into a GL display list. ClearOutlineGlList detaches it from the document tree and the selection
 * before any new outline is made. Picking overrides capture the picked face's centre, reversed
 * normal and reference direction, which ComputePlaneWidth later uses to orient the bounding box.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;

using DRARINIX.OpenGL;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.Drivers;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;

using UnifiedInterop;


namespace DRARINIX.CybeLor
{
    /// <summary>
    /// Section view panel for CAD documents.
    /// </summary>
    public class CCECADSectionView : DRARINIXSectionView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sits at y=173 with height 90, so it is hidden when the panel is 175 pixels high and
        /// shown when the panel grows to 266.
        /// </summary>
        private DRARINIXGroupBox secPartDataGroupBox;
        private UltraLabel ultraLabel2;
        private DRARINIXEditBox secPerimeterEditBox;
        private UltraLabel ultraLabel1;
        private DRARINIXEditBox sectionAreaEditBox;
        private UltraLabel ultraLabel3;
        private DRARINIXEditBox sectionOnesidVolEditBox;
        /// <summary>
        /// Gives each result box a tooltip carrying the same text as the box; SetToolTipInfo fills
        /// it after every property computation.
        /// </summary>
        private DRARINIXToolTip drarinixToolTip1;

        #region CAD Section Events

        /// <summary>
        /// Raised by drarinixSectionInfo_Click with the plane id and the base perimeter value; the
        /// handler writes area, perimeter and volume text back through the three ref arguments.
        /// </summary>
        public event DelgatGetSectViewProp m_EvtSecVwSectVewProp;
        /// <summary>
        /// Raised with the new plane id only when "Create Section" manages to build a plane.
        /// </summary>
        public event DelgatOpenSectdBodies m_EvntSecVwOpenSectdBodies;
        /// <summary>
        /// Raised by CreateOutLine; the handler returns the outline node by ref straight into
        /// m_OutLineWireNode.
        /// </summary>
        public event DelgatCreateSectVewOutLine m_EvntSecVwCreatSectVewOutLine;

        #endregion

        #region CAD Section Data Members

        /// <summary>
        /// Texts last returned by the section-property event. Before each call they are preset to
        /// "0.0" readings in the display unit, so a handler that leaves them untouched shows zeros.
        /// </summary>
        string m_SecPerimeter = string.Empty;
        string m_SecArea = string.Empty;
        string m_SecVolume = string.Empty;
        /// <summary>
        /// The outline node owned by this view; its data is deleted in ClearOutlineGlList and End.
        /// </summary>
        private DRARINIXTreeNode m_OutLineWireNode = null;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.secPartDataGroupBox = new LorlaLio.DRARINIXGroupBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.sectionOnesidVolEditBox = new LorlaLio.DRARINIXEditBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.secPerimeterEditBox = new LorlaLio.DRARINIXEditBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.sectionAreaEditBox = new LorlaLio.DRARINIXEditBox();
            this.drarinixToolTip1 = new LorlaLio.DRARINIXToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundGroupbox)).BeginInit();
            this.backgroundGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SectionViewToolBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secPartDataGroupBox)).BeginInit();
            this.secPartDataGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnesidVolEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secPerimeterEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionAreaEditBox)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundGroupbox
            // 
            this.backgroundGroupbox.Size = new System.Drawing.Size(221, 214);
            // 
            // SectionViewToolBarManager
            // 
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.SectionViewToolBarManager.MenuSettings.IconAreaAppearance = appearance10;
            this.SectionViewToolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BorderColor = System.Drawing.Color.Transparent;
            this.SectionViewToolBarManager.ToolbarSettings.Appearance = appearance11;
            this.SectionViewToolBarManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Solid;
            this.SectionViewToolBarManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            appearance12.BackColor = System.Drawing.Color.Silver;
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance12.BackGradientStyle = (Infragistics.Win.GradientStyle)12;
            this.SectionViewToolBarManager.ToolbarSettings.HotTrackAppearance = appearance12;
            this.SectionViewToolBarManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            // 
            // secPartDataGroupBox
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            appearance13.BackGradientStyle = (Infragistics.Win.GradientStyle)12;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance13.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.secPartDataGroupBox.ContentAreaAppearance = appearance13;
            this.secPartDataGroupBox.Controls.Add(this.ultraLabel3);
            this.secPartDataGroupBox.Controls.Add(this.sectionOnesidVolEditBox);
            this.secPartDataGroupBox.Controls.Add(this.ultraLabel2);
            this.secPartDataGroupBox.Controls.Add(this.secPerimeterEditBox);
            this.secPartDataGroupBox.Controls.Add(this.ultraLabel1);
            this.secPartDataGroupBox.Controls.Add(this.sectionAreaEditBox);
            this.secPartDataGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.secPartDataGroupBox.HeaderAppearance = appearance14;
            this.secPartDataGroupBox.Location = new System.Drawing.Point(2, 173);
            this.secPartDataGroupBox.Name = "secPartDataGroupBox";
            this.secPartDataGroupBox.Size = new System.Drawing.Size(217, 90);
            this.secPartDataGroupBox.TabIndex = 107;
            this.secPartDataGroupBox.Text = "Sectioned Part Data";
            // 
            // ultraLabel3
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BackColor2 = System.Drawing.Color.Transparent;
            appearance15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance15.TextHAlignAsString = "Left";
            appearance15.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance15;
            this.ultraLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel3.Location = new System.Drawing.Point(3, 63);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(90, 23);
            this.ultraLabel3.TabIndex = 112;
            this.ultraLabel3.Text = "One Sided Vol:";
            // 
            // sectionOnesidVolEditBox
            // 
            appearance16.BackGradientStyle = (Infragistics.Win.GradientStyle)33;
            appearance16.FontData.BoldAsString = "True";
            this.sectionOnesidVolEditBox.Appearance = appearance16;
            this.sectionOnesidVolEditBox.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)6;
            this.sectionOnesidVolEditBox.IsNumeric = false;
            this.sectionOnesidVolEditBox.Location = new System.Drawing.Point(95, 65);
            this.sectionOnesidVolEditBox.Name = "sectionOnesidVolEditBox";
            this.sectionOnesidVolEditBox.ReadOnly = true;
            this.sectionOnesidVolEditBox.Size = new System.Drawing.Size(115, 21);
            this.sectionOnesidVolEditBox.TabIndex = 111;
            // 
            // ultraLabel2
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BackColor2 = System.Drawing.Color.Transparent;
            appearance17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextVAlignAsString = "Middle";
            this.ultraLabel2.Appearance = appearance17;
            this.ultraLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel2.Location = new System.Drawing.Point(3, 39);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(61, 23);
            this.ultraLabel2.TabIndex = 110;
            this.ultraLabel2.Text = "Perimeter:";
            // 
            // secPerimeterEditBox
            // 
            appearance18.BackGradientStyle = (Infragistics.Win.GradientStyle)33;
            appearance18.FontData.BoldAsString = "True";
            this.secPerimeterEditBox.Appearance = appearance18;
            this.secPerimeterEditBox.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)6;
            this.secPerimeterEditBox.IsNumeric = false;
            this.secPerimeterEditBox.Location = new System.Drawing.Point(95, 41);
            this.secPerimeterEditBox.Name = "secPerimeterEditBox";
            this.secPerimeterEditBox.ReadOnly = true;
            this.secPerimeterEditBox.Size = new System.Drawing.Size(115, 21);
            this.secPerimeterEditBox.TabIndex = 109;
            // 
            // ultraLabel1
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BackColor2 = System.Drawing.Color.Transparent;
            appearance19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance19.TextHAlignAsString = "Left";
            appearance19.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance19;
            this.ultraLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel1.Location = new System.Drawing.Point(3, 14);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(74, 23);
            this.ultraLabel1.TabIndex = 108;
            this.ultraLabel1.Text = "Section Area:";
            // 
            // sectionAreaEditBox
            // 
            appearance20.BackGradientStyle = (Infragistics.Win.GradientStyle)24;
            appearance20.FontData.BoldAsString = "True";
            appearance20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.sectionAreaEditBox.Appearance = appearance20;
            this.sectionAreaEditBox.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)6;
            this.sectionAreaEditBox.IsNumeric = false;
            this.sectionAreaEditBox.Location = new System.Drawing.Point(95, 16);
            this.sectionAreaEditBox.Name = "sectionAreaEditBox";
            this.sectionAreaEditBox.ReadOnly = true;
            this.sectionAreaEditBox.Size = new System.Drawing.Size(115, 21);
            this.sectionAreaEditBox.TabIndex = 107;
            // 
            // drarinixToolTip1
            // 
            this.drarinixToolTip1.ContainingControl = this;
            this.drarinixToolTip1.DisplayStyle = (Infragistics.Win.ToolTipDisplayStyle)3;
            // 
            // CCECADSectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.secPartDataGroupBox);
            this.Name = "CCECADSectionView";
            this.Size = new System.Drawing.Size(221, 263);
            this.Controls.SetChildIndex(this.secPartDataGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.backgroundGroupbox)).EndInit();
            this.backgroundGroupbox.ResumeLayout(false);
            this.backgroundGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SectionViewToolBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secPartDataGroupBox)).EndInit();
            this.secPartDataGroupBox.ResumeLayout(false);
            this.secPartDataGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnesidVolEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secPerimeterEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionAreaEditBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Initialization

        /// <summary>
        /// Designer constructor; it subscribes no toolbar handler, so tool clicks are not processed
        /// on an instance built this way.
        /// </summary>
        public CCECADSectionView()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        public CCECADSectionView(OpenGlDisplayControl disp, bool IsAssemblyDoc,
            bool isTesselationDoc, ToolBase tool)
            : base(disp, IsAssemblyDoc, isTesselationDoc, tool)
        {
            // Kept hidden while components are built and the panel is resized, then shown at the
            // end.
            Visible = false;
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            // Every tool click reaches ProcessCADSectionViewOptions through this handler.
            SectionViewToolBarManager.ToolClick += new ToolClickEventHandler(sectionViewTBManager_ToolClick);
            // Assembly documents cannot create a section from this panel, so the tool is disabled.
            if (IsAssemblyDoc)
            {
                SectionViewToolBarManager.Tools["Create Section"].SharedProps.Enabled = false;
            }

            // Starts collapsed at 175 pixels, which keeps the part-data group out of view.
            Size = new System.Drawing.Size(221, 175);

            Visible = true;
        }


        #endregion

        #region Section Option Processing

        private void sectionViewTBManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            ProcessCADSectionViewOptions(e.Tool);
        }

        /// <summary>
        /// Dispatches on the tool key; keys not listed fall through with no effect.
        /// </summary>
        private void ProcessCADSectionViewOptions(ToolBase tool)
        {
            int planeID;

            switch (tool.Key)
            {
                case "Create Section":
                    planeID = 0;
                    // If no plane can be built, the open-bodies event is skipped.
                    if (!CreatePlaneForSectioning(ref planeID))
                    {
                        break;
                    }
                    if (m_EvntSecVwOpenSectdBodies != null)
                        m_EvntSecVwOpenSectdBodies(planeID);
                    break;
                case "Section Info":
                    // The checked state of the tool chooses the panel height. Turning it on also
                    // computes the properties at once by calling the info handler with null
                    // arguments.
                    bool bshowSectInfo =
                        ToolbarUtility.GetToolCheckedState(this.SectionViewToolBarManager, "Section Info");
                    if (bshowSectInfo)
                    {
                        Size = new System.Drawing.Size(221, 266);//with sect height
                        this.drarinixSectionInfo_Click(null, null);

                    }
                    else
                    {
                        Size = new System.Drawing.Size(221, 175);//without sect height
                    }

                    break;
                case "Show Outline":
                    StateButtonTool stateTool = tool as StateButtonTool;
                    // The cap state is re-read from the "Show Cap" tool here. "Show Body" stays
                    // enabled while either the outline or the cap is on; when both are off it is
                    // disabled and reset.
                    m_ClipInfo.m_bNeedSecCap = ToolbarUtility.GetToolCheckedState(this.SectionViewToolBarManager,
                        "Show Cap");
                    if (stateTool.Checked || m_ClipInfo.m_bNeedSecCap)
                    {
                        ToolbarUtility.SetToolEnableState(this.SectionViewToolBarManager, "Show Body", true);
                    }
                    else
                    {
                        ToolbarUtility.SetToolEnableState(this.SectionViewToolBarManager, "Show Body", false);
                        ResetShowBody();
                    }
                    this.ShowOutLine(stateTool.Checked);
                    if (stateTool.Checked)
                    {
                        ((ToolBase)stateTool).InstanceProps.Caption = "Hide OutLine";
                    }
                    else
                    {
                        ((ToolBase)stateTool).InstanceProps.Caption = "Show OutLine";
                    }
                    // Redraws so that the outline change and caption change take effect together.
                    this.UpdateSectionView();

                    break;

            }

        }

        /// <summary>
        /// Builds a plane, asks subscribers for the section properties and shows them. Any
        /// exception is caught and discarded, so the boxes keep whatever text they had before.
        /// </summary>
        private void drarinixSectionInfo_Click(object sender, System.EventArgs e)
        {
            try
            {
                int planeID = 0;
                if (CreatePlaneForSectioning(ref planeID))
                {
                    m_ClipInfo.m_ShowSecInfor = true;
                    if (m_EvtSecVwSectVewProp != null)
                    {
                        // With a display unit of "mm", for example, the defaults become "0.0 sq
                        // mm", "0.0 mm" and "0.0 cubic mm".
                        string du = m_dispCtrl.CADDOCUMENT.GetDocumentDisplayUnitAsString();
                        m_SecArea = "0.0 sq " + du;
                        m_SecPerimeter = "0.0 " + du;
                        m_SecVolume = "0.0 cubic " + du;

                        // m_NonManiFoldEdgePerimeter comes from the base class; CreateOutLine
                        // resets it to 0 before building an outline.
                        m_EvtSecVwSectVewProp(planeID, m_NonManiFoldEdgePerimeter,
                            ref m_SecArea, ref m_SecPerimeter, ref m_SecVolume);

                        sectionAreaEditBox.Text = m_SecArea;
                        secPerimeterEditBox.Text = m_SecPerimeter;
                        sectionOnesidVolEditBox.Text = m_SecVolume;

                        SetToolTipInfo();
                    }
                    // The view is refreshed whenever the plane was built, even if no handler is
                    // subscribed.
                    this.UpdateSectionView();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attaches a fresh tooltip object to each result box and sets its text to the matching
        /// stored string.
        /// </summary>
        private void SetToolTipInfo()
        {
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ttVol = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ttPeri = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ttArea = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();

            drarinixToolTip1.SetUltraToolTip(this.sectionOnesidVolEditBox, ttVol);
            ttVol.ToolTipText = m_SecVolume;
            drarinixToolTip1.SetUltraToolTip(this.secPerimeterEditBox, ttPeri);
            ttPeri.ToolTipText = m_SecPerimeter;
            drarinixToolTip1.SetUltraToolTip(this.sectionAreaEditBox, ttArea);
            ttArea.ToolTipText = m_SecArea;
        }

        #endregion

        #region Picking Management

        /// <summary>
        /// Acts only for plain-face clipping; for other plane types the picked list is left
        /// untouched. Planar faces are collected first, then the base validation runs, then those
        /// faces are appended. For picks [planar face A, edge B, curved face C], only A is appended
        /// after the base step.
        /// </summary>
        protected override void pickObj_eventPickedValidate(ref ArrayList pickedents)
        {
            if (m_ClipInfo.m_PlaneType != ClipPlane.PlaneType.PlainFace)
                return;
            ArrayList tempList = new ArrayList();
            if (pickedents != null)
            {
                for (int i = 0; i < pickedents.Count; i++)
                {
                    // First holds the picked entity id and Second the node that owns it.
                    Pair irPair = (Pair)pickedents[i];
                    EntityItemNode item = irPair.Second as EntityItemNode;
                    if (item != null)
                    {
                        ENTITYTYPE type = ENTITYTYPE.ENTITY_UNDEFINED;
                        int id = (int)irPair.First;
                        if (item.IsFaceEdgeVertex(id, ref type))
                        {
                            if (type == ENTITYTYPE.ENTITY_FACE)
                            {
                                if (PsUtility.IsPlanarFace(id))
                                {
                                    tempList.Add(pickedents[i]);
                                }
                            }
                        }
                    }
                }

                base.pickObj_eventPickedValidate(ref pickedents);
                // A copy of the collected planar faces is appended after the base has processed
                // the list.
                pickedents.AddRange(tempList.Clone() as ICollection);
                tempList.Clear();
            }

        }

        /// <summary>
        /// Only the first picked pair is examined. For a plain-face geometry pick it stores the
        /// face centre, the reversed normal and the reference direction, then leaves the rest to
        /// the base.
        /// </summary>
        protected override bool pickObj_eventpicked(PickEventArgs e)
        {
            //Check pickIDlist
            if (e.PsIDs == null)
                return false;
            int iCount = e.PsIDs.Count;
            if (iCount <= 0)
                return false;

            double[] faceExtents = new double[3];
            Pair irPair;
            irPair = e.PsIDs[0] as Pair;
            int iPickID = (int)irPair.First;
            DRARINIXTreeNode node = irPair.Second as DRARINIXTreeNode;
            NODETYPE nodeType = node.GetNodeType();

            if (m_ClipInfo.m_PlaneType == ClipPlane.PlaneType.PlainFace)
            {
                if (nodeType == NODETYPE.GEOMETRY_ITEM)
                {
                    PsUtility.FaceGetCenter(iPickID, m_dFaceCenter);
                    PsUtility.FaceGetNormal(iPickID, m_dFaceNormal);
                    // All three components are negated, so the stored normal points opposite to
                    // the face normal that PsUtility returns.
                    m_dFaceNormal[0] *= -1;
                    m_dFaceNormal[1] *= -1;
                    m_dFaceNormal[2] *= -1;

                    // faceExtents is a scratch buffer here; m_dFaceRefDir is the output that
                    // ComputePlaneWidth uses later.
                    PsUtility.FaceGetAxisLocationAndRefDir(iPickID, faceExtents,false, null, true, m_dFaceRefDir);


                }
            }
            return base.pickObj_eventpicked(e);
        }

        #endregion

        #region Show/Hide Section Outline

        /// <summary>
        /// The existing outline is cleared in every case; a new one is built only when the outline
        /// is requested.
        /// </summary>
        private void ShowOutLine(bool needOutLine)
        {
            //always clear exist outline wire.
            this.ClearOutlineGlList();

            m_ClipInfo.m_isShowOutLine = needOutLine;
            if (needOutLine)
            {
                this.CreateOutLine();
            }
        }

        /// <summary>
        /// Allocates a new display-list id, builds a plane, lets the event produce the outline node
        /// and compiles that node's edges and loops into the list. Lighting is switched off and
        /// line smoothing on only while the list is compiled. Exceptions are swallowed.
        /// </summary>
        protected override void CreateOutLine()
        {
            try
            {
                ClearOutlineGlList();

                m_ClipInfo.m_GlSecOutLineList = (uint)
                                                DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTag();

                int planeID = 0;
                // Reset before each outline request so that a previous value does not carry over.
                m_NonManiFoldEdgePerimeter = 0;
                if (CreatePlaneForSectioning(ref planeID))
                {
                    if (m_EvntSecVwCreatSectVewOutLine != null)
                        m_EvntSecVwCreatSectVewOutLine(planeID, ref m_OutLineWireNode);
                }
                // planeID starts at 0; the validity check guards the delete in case no plane was
                // created. The plane is removed once the event has used it.
                if (PsUtility.IsValidEnty(planeID))
                {
                    PsUtility.DeleteEntity(planeID);
                }
                // If the handler returns no node, or a node that is not an EntityItemNode, nothing
                // is compiled into the newly allocated list id.
                if (m_OutLineWireNode != null)
                {
                    EntityItemNode eBody = m_OutLineWireNode as EntityItemNode;
                    if (eBody != null)
                    {
                        gl.NewList(m_ClipInfo.m_GlSecOutLineList, gl.GL_COMPILE);
                        DisplayUtility.GlUtility.LightsOFF();
                        gl.Enable(gl.GL_LINE_SMOOTH);

                        // Both passes use opaque blue (RGBA 0, 0, 1, 1).
                        eBody.RenderNode(ENTITYTYPE.ENTITY_EDGE, new float[] { 0, 0, 1.0f, 1.0f }, true, false);

                        eBody.RenderNode(ENTITYTYPE.ENTITY_LOOP, new float[] { 0, 0, 1.0f, 1.0f }, true, false);



                        DisplayUtility.GlUtility.LightsON();
                        gl.Disable(gl.GL_LINE_SMOOTH);

                        gl.EndList();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The reference direction is the unit vector from the top-left to the top-right corner of
        /// the section plane. The clip normal is normalized in place, so m_ClipInfo is changed as a
        /// side effect. The plane id is returned through Plane.
        /// </summary>
        private bool CreatePlaneForSectioning(ref int Plane)
        {
            double[] refVector = new double[3];

            MathUtil.Vector.FindUnitVector(m_SecPlanTopleft, m_SecPlanTopRight, refVector);
            MathUtil.Vector.Normalize(ref m_ClipInfo.m_PlaneNormal);
            bool valid = PsUtility.CreatePlane(m_ClipInfo.m_PointOnPlane,
                refVector, m_ClipInfo.m_PlaneNormal, ref Plane);

            return valid;
        }

        /// <summary>
        /// Runs the base cleanup first. If an outline node exists, it deletes the node's data,
        /// removes it from the root of the document tree, drops it from the selection, clears
        /// highlights and releases the field.
        /// </summary>
        protected override void ClearOutlineGlList()
        {
            base.ClearOutlineGlList();
            if (m_OutLineWireNode == null)
                return;
            EntityItemNode item = m_OutLineWireNode as EntityItemNode;
            item.DeleteNodeData();

            LorlaLio.DRARINIXTree tree = (LorlaLio.DRARINIXTree)m_dispCtrl.CADDOCUMENT.GetDocumentTree();
            if (tree != null)
            {
                // tree.Nodes[0] is taken as the document root; the outline node is removed only if
                // it is a direct child of that root.
                ITreeNodeInterface rootNode = tree.Nodes[0] as ITreeNodeInterface;
                //Make sure the node is in the tree, and then remove it
                if ((rootNode as DRARINIXTreeNode).Nodes.Contains(m_OutLineWireNode))
                {
                    (rootNode as DRARINIXTreeNode).Nodes.Remove(m_OutLineWireNode);
                }
            }

            // This must run before m_OutLineWireNode is set to null, because it finds entries by
            // comparing against that field.
            RemoveSectionEdgesFromSelectedList();

            m_dispCtrl.ClearHighLightedEntities();
            item = null;
            m_OutLineWireNode = null;
        }

        /// <summary>
        /// Matching pairs are collected first and removed afterwards, so removal does not disturb
        /// the index loop. If 3 pairs are selected and all 3 belong to the outline, the whole
        /// selection is cleared; if only 1 of the 3 does, that pair alone is removed.
        /// </summary>
        private void RemoveSectionEdgesFromSelectedList()
        {
            if (m_dispCtrl.SelectedList.Count > 0)
            {
                List<Pair> irPairList = new List<Pair>(m_dispCtrl.SelectedList.Count);

                for (int i = 0; i < m_dispCtrl.SelectedList.Count; i++)
                {
                    Pair prPair = m_dispCtrl.SelectedList[i];
                    DRARINIXTreeNode node = prPair.Second as DRARINIXTreeNode;

                    if (node == m_OutLineWireNode)
                    {
                        irPairList.Add(prPair);
                    }
                }
                if (irPairList.Count == m_dispCtrl.SelectedList.Count)
                {
                    m_dispCtrl.ClearSelectedEntities();
                }
                else if (irPairList.Count > 0)
                {
                    foreach (Pair p in irPairList)
                    {
                        m_dispCtrl.SelectedList.Remove(p);
                    }
                }
                irPairList.Clear();
            }


        }

        /// <summary>
        /// Deletes the outline node's data after the base ends; unlike ClearOutlineGlList, it
        /// leaves the tree, the selection and the field as they are.
        /// </summary>
        public override void End()
        {
            base.End();
            if (m_OutLineWireNode == null)
                return;
            EntityItemNode item = m_OutLineWireNode as EntityItemNode;
            item.DeleteNodeData();
            item = null;
        }

        /// <summary>
        /// Returns null when there are no bodies, no tree, or the corner count is not 8. Otherwise
        /// it takes the assembly bounding box oriented by the picked face's reversed normal and
        /// reference direction and passes its corners to the base distance computation.
        /// </summary>
        protected override double[] ComputePlaneWidth()
        {
            //Collect PS bodies loaded in CAD 3D viewer
            List<int> PSBodyList = new List<int>();
            DRARINIXTransBodyList transBodyList = new DRARINIXTransBodyList();
            CollectBodies(ref PSBodyList, ref transBodyList);
            if (PSBodyList.Count == 0)
            {
                return null;
            }

            //Get the bounding box of the overall assembly
            DRARINIXTree tree = (DRARINIXTree)m_dispCtrl.CADDOCUMENT.GetDocumentTree();
            if (tree == null)
            {
                // Transformed bodies collected above are released on this early exit as well as on
                // the normal path.
                transBodyList.DeleteAllBodies();
                return null;
            }
            ITreeNodeInterface rootNode = tree.Nodes[0] as ITreeNodeInterface;
            Box3D bbox = rootNode.GetNodeBoundingBox();
            ArrayList corners = new ArrayList();

            //This computes the corners of the overall assembly's bounding box.
            //This second transformation allows the bounding box corners be expressed in
            //the same coordinate space as the planar partitions
            PsUtility.ComputeBBoxFor2Dirs(m_dFaceNormal, m_dFaceRefDir,PSBodyList, bbox, ref corners);
            PSBodyList.Clear();
            PSBodyList = null;
            transBodyList.DeleteAllBodies();
            transBodyList = null;
            if (corners.Count != 8)
            {
                return null;
            }

            double[] retvalue = null;
            retvalue = base.ComputeBoundingBoundaryDistance(corners);
            corners.Clear();
            corners = null;
            return retvalue;
        }

        /// <summary>
        /// Collects GEOMETRY_ITEM nodes under the root file node. Each node adds its transformed
        /// body tag to PSBodyList, and tags flagged as transformed are also added to TransBodyList
        /// so the caller can delete them. It returns false only when the document has no tree.
        /// </summary>
        bool CollectBodies(ref List<int> PSBodyList, ref DRARINIXTransBodyList TransBodyList)
        {
            List<NODETYPE> types = new List<NODETYPE>(1);
            types.Add(NODETYPE.GEOMETRY_ITEM);

            DRARINIXTree tree = (DRARINIXTree)m_dispCtrl.CADDOCUMENT.GetDocumentTree();
            if (tree == null)
                return false;
            FileItemNode rootNode = tree.Nodes[0] as FileItemNode;

            Dictionary<DRARINIXTreeNode, NODETYPE> nodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();

            rootNode.GetNodesOfTypes(types, true, ref nodes);

            types.Clear();

            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> item in nodes)
            {
                DRARINIXTreeNode nodeItem = item.Key;

                switch (nodeItem.GetNodeType())
                {
                    case NODETYPE.GEOMETRY_ITEM:
                        bool tranFlag = false;
                        int temp = (nodeItem as EntityItemNode).GetTransformedBodyTag(ref tranFlag);
                        PSBodyList.Add(temp);
                        if (tranFlag)
                        {
                            TransBodyList.AddBody(temp);
                        }
                        break;
                }
            }
            return true;
        }



        #endregion

    }
}
