namespace DRARINIX.CADDocuments
{
    public partial class Batch : DRARINIX.EnSuiteUIUtility.DocumentBase, DRARINIX.EnSuiteUIUtility.IDocument, DRARINIX.MelveTor.ICCEProgressDialog, Infragistics.Win.IUIElementCreationFilter
    {
        #region Private Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>



        #endregion Private Variables

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override override3 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook3 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Batch));
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.inputFileTypeTree = new DRARINIX.LorlaLio.DRARINIXTree();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.inputPanel = new System.Windows.Forms.Panel();
            this.iPanel = new System.Windows.Forms.Panel();
            this.inputSelectedLbl = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.inputChangeBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.outputFileTypeTree = new DRARINIX.LorlaLio.DRARINIXTree();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.outputPanel = new System.Windows.Forms.Panel();
            this.oPanel = new System.Windows.Forms.Panel();
            this.outputSelectedLbl = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.outputChangeBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.inputTabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.outputTabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.containerPanel = new System.Windows.Forms.Panel();
            this.inputoption_panel = new System.Windows.Forms.Panel();
            this.drarinixProcesshiddenentityCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixWireframeCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixSheetCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixSolidCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixPointsCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.outputoption_panel = new System.Windows.Forms.Panel();
            this.drarinixValidateBodyCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.RepresentationLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.RepresentationComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixFourthLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixFourthComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixSecondLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixSecondComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixThirdLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixThirdComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixFirstLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixFirstComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixParallelProcessingFilesCombobox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixAvailableCoresLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixParallelProcessFilesLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.foldersTreeView = new DRARINIX.LorlaLio.DRARINIXTree();
            this.batchImageList = new System.Windows.Forms.ImageList(this.components);
            this.folderPanel = new System.Windows.Forms.Panel();
            this.addFileBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.addFolderBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.addFrmTextFileBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixLabel5 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.overwriteCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.outputDirBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.outputDirTextBox = new DRARINIX.LorlaLio.DRARINIXTextBox();
            this.outputFolderOption = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.drarinixLabel12 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.filesListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.filePanel = new System.Windows.Forms.Panel();
            this.drarinixLabel6 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.processListView = new DRARINIX.LorlaLio.DRARINIXControlListView();
            this.No = new System.Windows.Forms.ColumnHeader();
            this.FilePath = new System.Windows.Forms.ColumnHeader();
            this.FileSize = new System.Windows.Forms.ColumnHeader();
            this.Progress = new System.Windows.Forms.ColumnHeader();
            this.drarinixLabel7 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel8 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.headerLabel = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.stepLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.seperatorLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.warningLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.prevBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.nextBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixLabel11 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel10 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.batchTabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.drarinixLabel9 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.seperatorLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ConflictButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.outputDirBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.batchToolTipManager = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.toolTipImageList = new System.Windows.Forms.ImageList(this.components);
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputFileTypeTree)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.inputPanel.SuspendLayout();
            this.iPanel.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileTypeTree)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            this.outputPanel.SuspendLayout();
            this.oPanel.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputTabControl)).BeginInit();
            this.inputTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputTabControl)).BeginInit();
            this.outputTabControl.SuspendLayout();
            this.containerPanel.SuspendLayout();
            this.inputoption_panel.SuspendLayout();
            this.outputoption_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RepresentationComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixFourthComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSecondComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixThirdComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixFirstComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixParallelProcessingFilesCombobox)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.foldersTreeView)).BeginInit();
            this.folderPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputDirTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFolderOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesListView)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.headerLabel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.ConflictButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.batchTabControl)).BeginInit();
            this.batchTabControl.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.inputFileTypeTree);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(498, 362);
            // 
            // inputFileTypeTree
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            this.inputFileTypeTree.Appearance = appearance3;
            this.inputFileTypeTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.inputFileTypeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputFileTypeTree.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputFileTypeTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.inputFileTypeTree.Location = new System.Drawing.Point(0, 0);
            this.inputFileTypeTree.Name = "inputFileTypeTree";
            this.inputFileTypeTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.inputFileTypeTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            appearance8.BackColor = System.Drawing.SystemColors.ActiveCaption;
            appearance8.ForeColor = System.Drawing.Color.White;
            override1.ActiveNodeAppearance = appearance8;
            override1.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            appearance15.BackColor = System.Drawing.Color.Silver;
            appearance15.ForeColor = System.Drawing.Color.Black;
            override1.HotTrackingNodeAppearance = appearance15;
            appearance16.ForeColor = System.Drawing.Color.Black;
            appearance16.ForeColorDisabled = System.Drawing.Color.Gray;
            override1.NodeAppearance = appearance16;
            override1.NodeSpacingAfter = 5;
            override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBoxTriState;
            override1.SelectedNodeAppearance = appearance15;
            this.inputFileTypeTree.Override = override1;
            scrollBarLook1.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
            this.inputFileTypeTree.ScrollBarLook = scrollBarLook1;
            this.inputFileTypeTree.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            this.inputFileTypeTree.Size = new System.Drawing.Size(498, 362);
            this.inputFileTypeTree.TabIndex = 2;
            this.inputFileTypeTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.inputFileTypeTree_MouseDown);
            this.inputFileTypeTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.inputFileTypeTree_AfterCheck);
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.inputPanel);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(498, 362);
            // 
            // inputPanel
            // 
            this.inputPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.inputPanel.Controls.Add(this.iPanel);
            this.inputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputPanel.Location = new System.Drawing.Point(0, 0);
            this.inputPanel.Name = "inputPanel";
            this.inputPanel.Size = new System.Drawing.Size(498, 362);
            this.inputPanel.TabIndex = 68;
            this.inputPanel.Resize += new System.EventHandler(this.inputPanel_Resize);
            // 
            // iPanel
            // 
            this.iPanel.Controls.Add(this.inputSelectedLbl);
            this.iPanel.Controls.Add(this.inputChangeBtn);
            this.iPanel.Location = new System.Drawing.Point(2, 108);
            this.iPanel.Name = "iPanel";
            this.iPanel.Size = new System.Drawing.Size(491, 92);
            this.iPanel.TabIndex = 53;
            this.iPanel.Resize += new System.EventHandler(this.iPanel_Resize);
            // 
            // inputSelectedLbl
            // 
            this.inputSelectedLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance69.BackColor = System.Drawing.Color.Transparent;
            appearance69.ForeColor = System.Drawing.Color.SteelBlue;
            appearance69.TextHAlignAsString = "Left";
            appearance69.TextVAlignAsString = "Middle";
            this.inputSelectedLbl.Appearance = appearance69;
            this.inputSelectedLbl.Location = new System.Drawing.Point(5, 22);
            this.inputSelectedLbl.Name = "inputSelectedLbl";
            this.inputSelectedLbl.Padding = new System.Drawing.Size(2, 0);
            this.inputSelectedLbl.Size = new System.Drawing.Size(481, 25);
            this.inputSelectedLbl.TabIndex = 54;
            this.inputSelectedLbl.TabStop = true;
            this.inputSelectedLbl.Value = "<p style=\"text-align:Center;\"><span style=\"color:Black; font-family:Tahoma; font" +
                "-weight:bold; font-size:10pt;\">Selected input type:</span></p>";
            // 
            // inputChangeBtn
            // 
            appearance70.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance70.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance70.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance70.BorderColor = System.Drawing.Color.Gray;
            appearance70.BorderColor2 = System.Drawing.Color.Gray;
            appearance70.FontData.Name = "Tahoma";
            this.inputChangeBtn.Appearance = appearance70;
            this.inputChangeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.inputChangeBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.inputChangeBtn.HotTrackAppearance = appearance4;
            this.inputChangeBtn.Location = new System.Drawing.Point(195, 50);
            this.inputChangeBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputChangeBtn.Name = "inputChangeBtn";
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.inputChangeBtn.PressedAppearance = appearance9;
            this.inputChangeBtn.ShowFocusRect = false;
            this.inputChangeBtn.Size = new System.Drawing.Size(100, 23);
            this.inputChangeBtn.TabIndex = 53;
            this.inputChangeBtn.Text = "Change type";
            this.inputChangeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.inputChangeBtn.Click += new System.EventHandler(this.inputChangeBtn_Click);
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.outputFileTypeTree);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(497, 362);
            // 
            // outputFileTypeTree
            // 
            appearance10.BackColor = System.Drawing.Color.White;
            this.outputFileTypeTree.Appearance = appearance10;
            this.outputFileTypeTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.outputFileTypeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputFileTypeTree.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputFileTypeTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.outputFileTypeTree.Location = new System.Drawing.Point(0, 0);
            this.outputFileTypeTree.Name = "outputFileTypeTree";
            this.outputFileTypeTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.outputFileTypeTree.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            appearance17.BackColor = System.Drawing.SystemColors.ActiveCaption;
            appearance17.ForeColor = System.Drawing.Color.White;
            override2.ActiveNodeAppearance = appearance17;
            override2.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            appearance18.BackColor = System.Drawing.Color.Silver;
            appearance18.ForeColor = System.Drawing.Color.Black;
            override2.HotTrackingNodeAppearance = appearance18;
            appearance19.ForeColor = System.Drawing.Color.Black;
            appearance19.ForeColorDisabled = System.Drawing.Color.Gray;
            override2.NodeAppearance = appearance19;
            override2.NodeSpacingAfter = 5;
            override2.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBoxTriState;
            override2.SelectedNodeAppearance = appearance18;
            this.outputFileTypeTree.Override = override2;
            scrollBarLook2.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
            this.outputFileTypeTree.ScrollBarLook = scrollBarLook2;
            this.outputFileTypeTree.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            this.outputFileTypeTree.Size = new System.Drawing.Size(497, 362);
            this.outputFileTypeTree.TabIndex = 2;
            this.outputFileTypeTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.outputFileTypeTree_MouseDown);
            this.outputFileTypeTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.outputFileTypeTree_AfterCheck);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.outputPanel);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(497, 362);
            // 
            // outputPanel
            // 
            this.outputPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.outputPanel.Controls.Add(this.oPanel);
            this.outputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputPanel.Location = new System.Drawing.Point(0, 0);
            this.outputPanel.Name = "outputPanel";
            this.outputPanel.Size = new System.Drawing.Size(497, 362);
            this.outputPanel.TabIndex = 69;
            this.outputPanel.Resize += new System.EventHandler(this.outputPanel_Resize);
            // 
            // oPanel
            // 
            this.oPanel.Controls.Add(this.outputSelectedLbl);
            this.oPanel.Controls.Add(this.outputChangeBtn);
            this.oPanel.Location = new System.Drawing.Point(3, 108);
            this.oPanel.Name = "oPanel";
            this.oPanel.Size = new System.Drawing.Size(489, 92);
            this.oPanel.TabIndex = 54;
            this.oPanel.Resize += new System.EventHandler(this.oPanel_Resize);
            // 
            // outputSelectedLbl
            // 
            this.outputSelectedLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.ForeColor = System.Drawing.Color.SteelBlue;
            appearance21.TextHAlignAsString = "Left";
            appearance21.TextVAlignAsString = "Middle";
            this.outputSelectedLbl.Appearance = appearance21;
            this.outputSelectedLbl.Location = new System.Drawing.Point(5, 22);
            this.outputSelectedLbl.Name = "outputSelectedLbl";
            this.outputSelectedLbl.Padding = new System.Drawing.Size(2, 0);
            this.outputSelectedLbl.Size = new System.Drawing.Size(479, 25);
            this.outputSelectedLbl.TabIndex = 55;
            this.outputSelectedLbl.TabStop = true;
            this.outputSelectedLbl.Value = "<p style=\"text-align:Center;\"><span style=\"color:Black; font-family:Tahoma; font" +
                "-weight:bold; font-size:10pt;\">Selected output type:</span></p>";
            // 
            // outputChangeBtn
            // 
            appearance11.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance11.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance11.BorderColor = System.Drawing.Color.Gray;
            appearance11.BorderColor2 = System.Drawing.Color.Gray;
            appearance11.FontData.Name = "Tahoma";
            this.outputChangeBtn.Appearance = appearance11;
            this.outputChangeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.outputChangeBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.outputChangeBtn.HotTrackAppearance = appearance12;
            this.outputChangeBtn.Location = new System.Drawing.Point(194, 50);
            this.outputChangeBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputChangeBtn.Name = "outputChangeBtn";
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.outputChangeBtn.PressedAppearance = appearance13;
            this.outputChangeBtn.ShowFocusRect = false;
            this.outputChangeBtn.Size = new System.Drawing.Size(100, 23);
            this.outputChangeBtn.TabIndex = 54;
            this.outputChangeBtn.Text = "Change type";
            this.outputChangeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.outputChangeBtn.Click += new System.EventHandler(this.outputChangeBtn_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.splitContainer2);
            this.ultraTabPageControl4.Controls.Add(this.containerPanel);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(996, 566);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.Gray;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.inputTabControl);
            this.splitContainer2.Panel1.Controls.Add(this.drarinixLabel3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.outputTabControl);
            this.splitContainer2.Panel2.Controls.Add(this.drarinixLabel4);
            this.splitContainer2.Size = new System.Drawing.Size(996, 382);
            this.splitContainer2.SplitterDistance = 498;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 66;
            // 
            // inputTabControl
            // 
            this.inputTabControl.Controls.Add(this.ultraTabSharedControlsPage2);
            this.inputTabControl.Controls.Add(this.ultraTabPageControl6);
            this.inputTabControl.Controls.Add(this.ultraTabPageControl7);
            this.inputTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputTabControl.Location = new System.Drawing.Point(0, 20);
            this.inputTabControl.Name = "inputTabControl";
            this.inputTabControl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.inputTabControl.Size = new System.Drawing.Size(498, 362);
            this.inputTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.inputTabControl.TabIndex = 2;
            ultraTab1.Key = "tree";
            ultraTab1.TabPage = this.ultraTabPageControl6;
            ultraTab2.Key = "change";
            ultraTab2.TabPage = this.ultraTabPageControl7;
            this.inputTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(498, 362);
            // 
            // drarinixLabel3
            // 
            appearance1.BackColor = System.Drawing.Color.Silver;
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.drarinixLabel3.Appearance = appearance1;
            this.drarinixLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel3.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel3.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel3.Size = new System.Drawing.Size(498, 20);
            this.drarinixLabel3.TabIndex = 0;
            this.drarinixLabel3.Text = "a. Select Input File Type";
            // 
            // outputTabControl
            // 
            this.outputTabControl.Controls.Add(this.ultraTabSharedControlsPage3);
            this.outputTabControl.Controls.Add(this.ultraTabPageControl8);
            this.outputTabControl.Controls.Add(this.ultraTabPageControl9);
            this.outputTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputTabControl.Location = new System.Drawing.Point(0, 20);
            this.outputTabControl.Name = "outputTabControl";
            this.outputTabControl.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.outputTabControl.Size = new System.Drawing.Size(497, 362);
            this.outputTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.outputTabControl.TabIndex = 3;
            ultraTab3.Key = "tree";
            ultraTab3.TabPage = this.ultraTabPageControl8;
            ultraTab4.Key = "change";
            ultraTab4.TabPage = this.ultraTabPageControl9;
            this.outputTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(497, 362);
            // 
            // drarinixLabel4
            // 
            appearance5.BackColor = System.Drawing.Color.Silver;
            appearance5.TextHAlignAsString = "Left";
            appearance5.TextVAlignAsString = "Middle";
            this.drarinixLabel4.Appearance = appearance5;
            this.drarinixLabel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel4.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel4.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel4.Size = new System.Drawing.Size(497, 20);
            this.drarinixLabel4.TabIndex = 0;
            this.drarinixLabel4.Text = "b. Select Output File Type";
            // 
            // containerPanel
            // 
            this.containerPanel.Controls.Add(this.inputoption_panel);
            this.containerPanel.Controls.Add(this.outputoption_panel);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.containerPanel.Location = new System.Drawing.Point(0, 382);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(996, 184);
            this.containerPanel.TabIndex = 67;
            // 
            // inputoption_panel
            // 
            this.inputoption_panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.inputoption_panel.Controls.Add(this.drarinixProcesshiddenentityCheckBox);
            this.inputoption_panel.Controls.Add(this.drarinixWireframeCheckBox);
            this.inputoption_panel.Controls.Add(this.drarinixSheetCheckBox);
            this.inputoption_panel.Controls.Add(this.drarinixSolidCheckBox);
            this.inputoption_panel.Controls.Add(this.drarinixPointsCheckBox);
            this.inputoption_panel.Controls.Add(this.drarinixLabel1);
            this.inputoption_panel.Controls.Add(this.RepresentationLabel);
            this.inputoption_panel.Controls.Add(this.RepresentationComboBox);
            this.inputoption_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.inputoption_panel.Location = new System.Drawing.Point(0, 0);
            this.inputoption_panel.Name = "inputoption_panel";
            this.inputoption_panel.Size = new System.Drawing.Size(996, 92);
            this.inputoption_panel.TabIndex = 67;
            // 
            // drarinixProcesshiddenentityCheckBox
            // 
            appearance6.FontData.Name = "Arial";
            this.drarinixProcesshiddenentityCheckBox.Appearance = appearance6;
            this.drarinixProcesshiddenentityCheckBox.Location = new System.Drawing.Point(810, 26);
            this.drarinixProcesshiddenentityCheckBox.Name = "drarinixProcesshiddenentityCheckBox";
            this.drarinixProcesshiddenentityCheckBox.Size = new System.Drawing.Size(139, 20);
            this.drarinixProcesshiddenentityCheckBox.TabIndex = 4;
            this.drarinixProcesshiddenentityCheckBox.Text = "Process hidden entities";
            // 
            // drarinixWireframeCheckBox
            // 
            appearance7.FontData.Name = "Arial";
            this.drarinixWireframeCheckBox.Appearance = appearance7;
            this.drarinixWireframeCheckBox.Location = new System.Drawing.Point(418, 26);
            this.drarinixWireframeCheckBox.Name = "drarinixWireframeCheckBox";
            this.drarinixWireframeCheckBox.Size = new System.Drawing.Size(139, 20);
            this.drarinixWireframeCheckBox.TabIndex = 3;
            this.drarinixWireframeCheckBox.Text = "Wireframe";
            // 
            // drarinixSheetCheckBox
            // 
            appearance20.FontData.Name = "Arial";
            this.drarinixSheetCheckBox.Appearance = appearance20;
            this.drarinixSheetCheckBox.Location = new System.Drawing.Point(222, 26);
            this.drarinixSheetCheckBox.Name = "drarinixSheetCheckBox";
            this.drarinixSheetCheckBox.Size = new System.Drawing.Size(139, 20);
            this.drarinixSheetCheckBox.TabIndex = 2;
            this.drarinixSheetCheckBox.Text = "Sheets";
            // 
            // drarinixSolidCheckBox
            // 
            appearance22.FontData.Name = "Arial";
            this.drarinixSolidCheckBox.Appearance = appearance22;
            this.drarinixSolidCheckBox.Location = new System.Drawing.Point(26, 26);
            this.drarinixSolidCheckBox.Name = "drarinixSolidCheckBox";
            this.drarinixSolidCheckBox.Size = new System.Drawing.Size(139, 20);
            this.drarinixSolidCheckBox.TabIndex = 1;
            this.drarinixSolidCheckBox.Text = "Solids";
            // 
            // drarinixPointsCheckBox
            // 
            appearance22.FontData.Name = "Arial";
            this.drarinixPointsCheckBox.Appearance = appearance22;
            this.drarinixPointsCheckBox.Location = new System.Drawing.Point(614, 26);
            this.drarinixPointsCheckBox.Name = "drarinixSolidCheckBox";
            this.drarinixPointsCheckBox.Size = new System.Drawing.Size(139, 20);
            this.drarinixPointsCheckBox.TabIndex = 1;
            this.drarinixPointsCheckBox.Text = "Points";
            // 
            // drarinixLabel1
            // 
            appearance14.BackColor = System.Drawing.Color.Silver;
            appearance14.TextHAlignAsString = "Left";
            appearance14.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance14;
            this.drarinixLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel1.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel1.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel1.Size = new System.Drawing.Size(996, 20);
            this.drarinixLabel1.TabIndex = 0;
            this.drarinixLabel1.Text = "c. Input options";
            // 
            // outputoption_panel
            // 
            this.outputoption_panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.outputoption_panel.Controls.Add(this.drarinixValidateBodyCheckBox);
            this.outputoption_panel.Controls.Add(this.drarinixFourthLabel);
            this.outputoption_panel.Controls.Add(this.drarinixFourthComboBox);
            this.outputoption_panel.Controls.Add(this.drarinixSecondLabel);
            this.outputoption_panel.Controls.Add(this.drarinixSecondComboBox);
            this.outputoption_panel.Controls.Add(this.drarinixThirdLabel);
            this.outputoption_panel.Controls.Add(this.drarinixThirdComboBox);
            this.outputoption_panel.Controls.Add(this.drarinixFirstLabel);
            this.outputoption_panel.Controls.Add(this.drarinixFirstComboBox);
            this.outputoption_panel.Controls.Add(this.drarinixLabel2);
            this.outputoption_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.outputoption_panel.Location = new System.Drawing.Point(0, 92);
            this.outputoption_panel.Name = "outputoption_panel";
            this.outputoption_panel.Size = new System.Drawing.Size(996, 92);
            this.outputoption_panel.TabIndex = 66;
            // 
            // drarinixValidateBodyCheckBox
            // 
            appearance23.FontData.Name = "Arial";
            this.drarinixValidateBodyCheckBox.Appearance = appearance23;
            this.drarinixValidateBodyCheckBox.Location = new System.Drawing.Point(26, 63);
            this.drarinixValidateBodyCheckBox.Name = "drarinixValidateBodyCheckBox";
            this.drarinixValidateBodyCheckBox.Size = new System.Drawing.Size(102, 21);
            this.drarinixValidateBodyCheckBox.TabIndex = 5;
            this.drarinixValidateBodyCheckBox.Text = "Validate Body";
            this.drarinixValidateBodyCheckBox.Visible = false;
            // 
            // RepresentationLabel
            // 
            this.RepresentationLabel.Appearance.TextVAlignAsString = "Middle";
            this.RepresentationLabel.Location = new System.Drawing.Point(26, 60);
            this.RepresentationLabel.Name = "RepresentationLabel";
            this.RepresentationLabel.Size = new System.Drawing.Size(85, 21);
            this.RepresentationLabel.TabIndex = 7;
            this.RepresentationLabel.Text = "Representation ";
            this.RepresentationLabel.Visible = false;
            // 
            // RepresentationComboBox
            // 
            this.RepresentationComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.RepresentationComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.RepresentationComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RepresentationComboBox.Location = new System.Drawing.Point(137, 60);
            this.RepresentationComboBox.Name = "RepresentationComboBox";
            this.RepresentationComboBox.Size = new System.Drawing.Size(119, 22);
            this.RepresentationComboBox.TabIndex = 8;
            this.RepresentationComboBox.Visible = false;
            // 
            // drarinixFourthLabel
            // 
            appearance45.TextVAlignAsString = "Middle";
            this.drarinixFourthLabel.Appearance = appearance45;
            this.drarinixFourthLabel.Location = new System.Drawing.Point(26, 63);
            this.drarinixFourthLabel.Name = "drarinixFourthLabel";
            this.drarinixFourthLabel.Size = new System.Drawing.Size(102, 21);
            this.drarinixFourthLabel.TabIndex = 7;
            this.drarinixFourthLabel.Visible = false;
            // 
            // drarinixFourthComboBox
            // 
            this.drarinixFourthComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.drarinixFourthComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixFourthComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixFourthComboBox.Location = new System.Drawing.Point(137, 62);
            this.drarinixFourthComboBox.Name = "drarinixFourthComboBox";
            this.drarinixFourthComboBox.Size = new System.Drawing.Size(119, 22);
            this.drarinixFourthComboBox.TabIndex = 8;
            this.drarinixFourthComboBox.Visible = false;
            // 
            // drarinixSecondLabel
            // 
            appearance46.TextVAlignAsString = "Middle";
            this.drarinixSecondLabel.Appearance = appearance46;
            this.drarinixSecondLabel.Location = new System.Drawing.Point(418, 27);
            this.drarinixSecondLabel.Name = "drarinixSecondLabel";
            this.drarinixSecondLabel.Size = new System.Drawing.Size(102, 21);
            this.drarinixSecondLabel.TabIndex = 3;
            this.drarinixSecondLabel.Visible = false;
            // 
            // drarinixSecondComboBox
            // 
            this.drarinixSecondComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.drarinixSecondComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixSecondComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixSecondComboBox.Location = new System.Drawing.Point(526, 26);
            this.drarinixSecondComboBox.Name = "drarinixSecondComboBox";
            this.drarinixSecondComboBox.Size = new System.Drawing.Size(119, 22);
            this.drarinixSecondComboBox.TabIndex = 4;
            this.drarinixSecondComboBox.Visible = false;
            // 
            // drarinixThirdLabel
            // 
            appearance47.TextVAlignAsString = "Middle";
            this.drarinixThirdLabel.Appearance = appearance47;
            this.drarinixThirdLabel.Location = new System.Drawing.Point(26, 63);
            this.drarinixThirdLabel.Name = "drarinixThirdLabel";
            this.drarinixThirdLabel.Size = new System.Drawing.Size(102, 21);
            this.drarinixThirdLabel.TabIndex = 64;
            this.drarinixThirdLabel.Visible = false;
            // 
            // drarinixThirdComboBox
            // 
            this.drarinixThirdComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.drarinixThirdComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixThirdComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixThirdComboBox.Location = new System.Drawing.Point(137, 62);
            this.drarinixThirdComboBox.Name = "drarinixThirdComboBox";
            this.drarinixThirdComboBox.Size = new System.Drawing.Size(119, 22);
            this.drarinixThirdComboBox.TabIndex = 6;
            this.drarinixThirdComboBox.Visible = false;
            // 
            // drarinixFirstLabel
            // 
            appearance48.TextVAlignAsString = "Middle";
            this.drarinixFirstLabel.Appearance = appearance48;
            this.drarinixFirstLabel.Location = new System.Drawing.Point(26, 27);
            this.drarinixFirstLabel.Name = "drarinixFirstLabel";
            this.drarinixFirstLabel.Size = new System.Drawing.Size(102, 21);
            this.drarinixFirstLabel.TabIndex = 1;
            this.drarinixFirstLabel.Visible = false;
            // 
            // drarinixFirstComboBox
            // 
            this.drarinixFirstComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.drarinixFirstComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixFirstComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixFirstComboBox.Location = new System.Drawing.Point(137, 26);
            this.drarinixFirstComboBox.Name = "drarinixFirstComboBox";
            this.drarinixFirstComboBox.Size = new System.Drawing.Size(119, 22);
            this.drarinixFirstComboBox.TabIndex = 2;
            this.drarinixFirstComboBox.Visible = false;
            this.drarinixFirstComboBox.ValueChanged += new System.EventHandler(this.drarinixFirstComboBox_ValueChanged);
            // 
            // drarinixParallelProcessingFilesCombobox
            // 
            this.drarinixParallelProcessingFilesCombobox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.drarinixParallelProcessingFilesCombobox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixParallelProcessingFilesCombobox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixParallelProcessingFilesCombobox.Location = new System.Drawing.Point(280, 11);
            this.drarinixParallelProcessingFilesCombobox.Name = "drarinixFirstComboBox";
            this.drarinixParallelProcessingFilesCombobox.Size = new System.Drawing.Size(45, 22);
            this.drarinixParallelProcessingFilesCombobox.TabIndex = 2;
            this.drarinixParallelProcessingFilesCombobox.Visible = false;
            this.drarinixParallelProcessingFilesCombobox.ValueChanged += new System.EventHandler(this.drarinixParallelProcessingFilesCombobox_ValueChanged);
            // 
            // drarinixAvailableCoresLabel
            // 
            appearance56.BackColor = System.Drawing.Color.White;
            appearance56.TextHAlignAsString = "Left";
            appearance56.TextVAlignAsString = "Middle";
            this.drarinixAvailableCoresLabel.Appearance = appearance56;
            this.drarinixAvailableCoresLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixAvailableCoresLabel.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixAvailableCoresLabel.Location = new System.Drawing.Point(5, 11);
            this.drarinixAvailableCoresLabel.Name = "drarinixAvailableCoresLabel";
            this.drarinixAvailableCoresLabel.Padding = new System.Drawing.Size(2, 0);
            this.drarinixAvailableCoresLabel.Size = new System.Drawing.Size(100, 20);
            this.drarinixAvailableCoresLabel.TabIndex = 0;
            this.drarinixAvailableCoresLabel.Text = "Available Cores: ";
            this.drarinixAvailableCoresLabel.Visible = false;
            // 
            // drarinixParallelProcessFilesLabel
            // 
            appearance64.BackColor = System.Drawing.Color.White;
            appearance64.TextHAlignAsString = "Left";
            appearance64.TextVAlignAsString = "Middle";
            this.drarinixParallelProcessFilesLabel.Appearance = appearance64;
            this.drarinixParallelProcessFilesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixParallelProcessFilesLabel.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixParallelProcessFilesLabel.Location = new System.Drawing.Point(5, 11);
            this.drarinixParallelProcessFilesLabel.Name = "drarinixParallelProcessFilesLabel";
            this.drarinixParallelProcessFilesLabel.Padding = new System.Drawing.Size(2, 0);
            this.drarinixParallelProcessFilesLabel.Size = new System.Drawing.Size(275, 20);
            this.drarinixParallelProcessFilesLabel.TabIndex = 0;
            this.drarinixParallelProcessFilesLabel.Text = "Select the number of files to be translated parallely";
            this.drarinixParallelProcessFilesLabel.Visible = false;
            // 
            // drarinixLabel2
            // 
            appearance65.BackColor = System.Drawing.Color.Silver;
            appearance65.TextHAlignAsString = "Left";
            appearance65.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance65;
            this.drarinixLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel2.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel2.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel2.Size = new System.Drawing.Size(996, 20);
            this.drarinixLabel2.TabIndex = 0;
            this.drarinixLabel2.Text = "d. Output options";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.splitContainer3);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(996, 566);
            // 
            // splitContainer3
            // 
            this.splitContainer3.BackColor = System.Drawing.Color.Gray;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.foldersTreeView);
            this.splitContainer3.Panel1.Controls.Add(this.folderPanel);
            this.splitContainer3.Panel1.Controls.Add(this.drarinixLabel5);
            this.splitContainer3.Panel1.Controls.Add(this.panel2);
            this.splitContainer3.Panel1.Controls.Add(this.drarinixLabel12);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.filesListView);
            this.splitContainer3.Panel2.Controls.Add(this.filePanel);
            this.splitContainer3.Panel2.Controls.Add(this.drarinixLabel6);
            this.splitContainer3.Panel2Collapsed = true;
            this.splitContainer3.Size = new System.Drawing.Size(996, 566);
            this.splitContainer3.SplitterDistance = 450;
            this.splitContainer3.SplitterWidth = 1;
            this.splitContainer3.TabIndex = 37;
            // 
            // foldersTreeView
            // 
            appearance43.BackColor = System.Drawing.Color.White;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.foldersTreeView.Appearance = appearance43;
            this.foldersTreeView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.foldersTreeView.ColumnSettings.BorderStyleColumnHeader = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            appearance44.BorderColor = System.Drawing.SystemColors.Control;
            appearance44.FontData.Name = "Tahoma";
            this.foldersTreeView.ColumnSettings.CellAppearance = appearance44;
            appearance26.BackColor = System.Drawing.Color.Silver;
            appearance26.BackColor2 = System.Drawing.Color.Silver;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            appearance26.FontData.BoldAsString = "True";
            appearance26.FontData.Name = "Tahoma";
            this.foldersTreeView.ColumnSettings.ColumnHeaderAppearance = appearance26;
            this.foldersTreeView.ColumnSettings.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.foldersTreeView.ColumnSettings.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.False;
            this.foldersTreeView.ColumnSettings.TabNavigation = Infragistics.Win.UltraWinTree.TabNavigation.NextColumn;
            this.foldersTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldersTreeView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.foldersTreeView.ImageList = this.batchImageList;
            this.foldersTreeView.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.foldersTreeView.Location = new System.Drawing.Point(0, 144);
            this.foldersTreeView.Name = "foldersTreeView";
            this.foldersTreeView.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            appearance27.ForeColor = System.Drawing.Color.White;
            override3.ActiveNodeAppearance = appearance27;
            override3.HotTracking = Infragistics.Win.DefaultableBoolean.False;
            appearance32.BackColor = System.Drawing.Color.Silver;
            appearance32.FontData.UnderlineAsString = "False";
            appearance32.ForeColor = System.Drawing.Color.Black;
            override3.HotTrackingNodeAppearance = appearance32;
            appearance33.ForeColor = System.Drawing.Color.Black;
            appearance33.ForeColorDisabled = System.Drawing.Color.Gray;
            override3.NodeAppearance = appearance33;
            override3.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            override3.SelectedNodeAppearance = appearance32;
            override3.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.foldersTreeView.Override = override3;
            scrollBarLook3.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
            this.foldersTreeView.ScrollBarLook = scrollBarLook3;
            this.foldersTreeView.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            this.foldersTreeView.Size = new System.Drawing.Size(996, 422);
            this.foldersTreeView.TabIndex = 0;
            this.foldersTreeView.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.OutlookExpress;
            this.foldersTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.foldersTreeView_MouseDown);
            this.foldersTreeView.ColumnSetGenerated += new Infragistics.Win.UltraWinTree.ColumnSetGeneratedEventHandler(this.foldersTreeView_ColumnSetGenerated);
            this.foldersTreeView.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.foldersTreeView_AfterCheck);
            this.foldersTreeView.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.folderTreeView_MouseEnterElement);
            // 
            // batchImageList
            // 
            this.batchImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("batchImageList.ImageStream")));
            this.batchImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.batchImageList.Images.SetKeyName(0, "file");
            this.batchImageList.Images.SetKeyName(1, "folder");
            this.batchImageList.Images.SetKeyName(2, "folder_open");
            this.batchImageList.Images.SetKeyName(3, "Delete");
            // 
            // folderPanel
            // 
            this.folderPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.folderPanel.Controls.Add(this.addFileBtn);
            this.folderPanel.Controls.Add(this.addFolderBtn);
            this.folderPanel.Controls.Add(this.addFrmTextFileBtn);
            this.folderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.folderPanel.Location = new System.Drawing.Point(0, 105);
            this.folderPanel.Name = "folderPanel";
            this.folderPanel.Size = new System.Drawing.Size(996, 39);
            this.folderPanel.TabIndex = 69;
            // 
            // addFileBtn
            // 
            appearance28.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance28.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance28.BorderColor = System.Drawing.Color.Gray;
            appearance28.BorderColor2 = System.Drawing.Color.Gray;
            appearance28.FontData.Name = "Tahoma";
            appearance28.Image = ((object)(resources.GetObject("appearance36.Image")));
            this.addFileBtn.Appearance = appearance28;
            this.addFileBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.addFileBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.addFileBtn.HotTrackAppearance = appearance24;
            this.addFileBtn.Location = new System.Drawing.Point(110, 6);
            this.addFileBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.addFileBtn.Name = "addFileBtn";
            appearance29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance29.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.addFileBtn.PressedAppearance = appearance29;
            this.addFileBtn.ShowFocusRect = false;
            this.addFileBtn.Size = new System.Drawing.Size(100, 26);
            this.addFileBtn.TabIndex = 1;
            this.addFileBtn.Text = "Add Files";
            this.addFileBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.addFileBtn.Click += new System.EventHandler(this.addFileBtn_Click);
            // 
            // addFolderBtn
            // 
            appearance30.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance30.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance30.BorderColor = System.Drawing.Color.Gray;
            appearance30.BorderColor2 = System.Drawing.Color.Gray;
            appearance30.FontData.Name = "Tahoma";
            appearance30.Image = ((object)(resources.GetObject("appearance39.Image")));
            this.addFolderBtn.Appearance = appearance30;
            this.addFolderBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.addFolderBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance25.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.addFolderBtn.HotTrackAppearance = appearance25;
            this.addFolderBtn.Location = new System.Drawing.Point(6, 6);
            this.addFolderBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.addFolderBtn.Name = "addFolderBtn";
            appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance31.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.addFolderBtn.PressedAppearance = appearance31;
            this.addFolderBtn.ShowFocusRect = false;
            this.addFolderBtn.Size = new System.Drawing.Size(100, 26);
            this.addFolderBtn.TabIndex = 0;
            this.addFolderBtn.Text = "Add Folder";
            this.addFolderBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.addFolderBtn.Click += new System.EventHandler(this.addFolderBtn_Click);
            // 
            // addFrmTextFileBtn
            // 
            appearance36.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance36.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance36.BorderColor = System.Drawing.Color.Gray;
            appearance36.BorderColor2 = System.Drawing.Color.Gray;
            appearance36.FontData.Name = "Tahoma";
            appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
            this.addFrmTextFileBtn.Appearance = appearance36;
            this.addFrmTextFileBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.addFrmTextFileBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance25.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.addFrmTextFileBtn.HotTrackAppearance = appearance25;
            this.addFrmTextFileBtn.Location = new System.Drawing.Point(214, 6);
            this.addFrmTextFileBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.addFrmTextFileBtn.Name = "addFrmTextFileBtn";
            appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance31.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.addFrmTextFileBtn.PressedAppearance = appearance31;
            this.addFrmTextFileBtn.ShowFocusRect = false;
            this.addFrmTextFileBtn.Size = new System.Drawing.Size(180, 26);
            this.addFrmTextFileBtn.TabIndex = 2;
            this.addFrmTextFileBtn.Text = "Add File(s) from Text File";
            this.addFrmTextFileBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.addFrmTextFileBtn.Click += new System.EventHandler(this.addFrmTextFileBtn_Click);
            // 
            // drarinixLabel5
            // 
            appearance37.BackColor = System.Drawing.Color.Silver;
            appearance37.TextHAlignAsString = "Left";
            appearance37.TextVAlignAsString = "Middle";
            this.drarinixLabel5.Appearance = appearance37;
            this.drarinixLabel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel5.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel5.Location = new System.Drawing.Point(0, 85);
            this.drarinixLabel5.Name = "drarinixLabel5";
            this.drarinixLabel5.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel5.Size = new System.Drawing.Size(996, 20);
            this.drarinixLabel5.TabIndex = 68;
            this.drarinixLabel5.Text = "b. Select folder/file(s) for input files";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.overwriteCheckBox);
            this.panel2.Controls.Add(this.outputDirBtn);
            this.panel2.Controls.Add(this.outputDirTextBox);
            this.panel2.Controls.Add(this.outputFolderOption);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(996, 65);
            this.panel2.TabIndex = 67;
            // 
            // overwriteCheckBox
            // 
            appearance34.FontData.BoldAsString = "True";
            appearance34.FontData.Name = "Tahoma";
            appearance34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.overwriteCheckBox.Appearance = appearance34;
            this.overwriteCheckBox.GlyphStyle = Infragistics.Win.GlyphStyle.ClassicWithThemedCheck;
            this.overwriteCheckBox.Location = new System.Drawing.Point(19, 37);
            this.overwriteCheckBox.Name = "overwriteCheckBox";
            this.overwriteCheckBox.Size = new System.Drawing.Size(191, 20);
            this.overwriteCheckBox.TabIndex = 3;
            this.overwriteCheckBox.Text = "Overwrite existing files";
            this.overwriteCheckBox.CheckedChanged += new System.EventHandler(this.overwriteCheckBox_CheckedChanged);
            // 
            // outputDirBtn
            // 
            this.outputDirBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance51.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance51.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance51.BorderColor = System.Drawing.Color.Gray;
            appearance51.BorderColor2 = System.Drawing.Color.Gray;
            appearance51.FontData.Name = "Tahoma";
            this.outputDirBtn.Appearance = appearance51;
            this.outputDirBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.outputDirBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance35.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.outputDirBtn.HotTrackAppearance = appearance35;
            this.outputDirBtn.Location = new System.Drawing.Point(953, 9);
            this.outputDirBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputDirBtn.Name = "outputDirBtn";
            appearance52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance52.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance52.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.outputDirBtn.PressedAppearance = appearance52;
            this.outputDirBtn.ShowFocusRect = false;
            this.outputDirBtn.ShowOutline = false;
            this.outputDirBtn.Size = new System.Drawing.Size(37, 22);
            this.outputDirBtn.TabIndex = 2;
            this.outputDirBtn.Text = "...";
            this.outputDirBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.outputDirBtn.Click += new System.EventHandler(this.outputDirBtn_Click);
            // 
            // outputDirTextBox
            // 
            this.outputDirTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.FlatBorderless;
            this.outputDirTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputDirTextBox.IsNumeric = false;
            this.outputDirTextBox.Location = new System.Drawing.Point(328, 9);
            this.outputDirTextBox.Name = "outputDirTextBox";
            this.outputDirTextBox.ReadOnly = true;
            this.outputDirTextBox.Size = new System.Drawing.Size(620, 22);
            this.outputDirTextBox.TabIndex = 1;
            // 
            // outputFolderOption
            // 
            this.outputFolderOption.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.outputFolderOption.GlyphStyle = Infragistics.Win.GlyphStyle.ClassicWithThemedCheck;
            appearance50.FontData.BoldAsString = "True";
            appearance50.FontData.Name = "Tahoma";
            appearance50.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.outputFolderOption.ItemAppearance = appearance50;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "Same as input folder";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Output Path";
            this.outputFolderOption.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.outputFolderOption.ItemSpacingHorizontal = 50;
            this.outputFolderOption.ItemSpacingVertical = 10;
            this.outputFolderOption.Location = new System.Drawing.Point(19, 7);
            this.outputFolderOption.Name = "outputFolderOption";
            this.outputFolderOption.Size = new System.Drawing.Size(307, 27);
            this.outputFolderOption.TabIndex = 0;
            this.outputFolderOption.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.outputFolderOption.ValueChanged += new System.EventHandler(this.outputFolderOption_ValueChanged);
            // 
            // drarinixLabel12
            // 
            appearance38.BackColor = System.Drawing.Color.Silver;
            appearance38.TextHAlignAsString = "Left";
            appearance38.TextVAlignAsString = "Middle";
            this.drarinixLabel12.Appearance = appearance38;
            this.drarinixLabel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel12.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel12.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel12.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel12.Name = "drarinixLabel12";
            this.drarinixLabel12.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel12.Size = new System.Drawing.Size(996, 20);
            this.drarinixLabel12.TabIndex = 66;
            this.drarinixLabel12.Text = "a. Select output folder";
            // 
            // filesListView
            // 
            appearance39.BackColor = System.Drawing.Color.White;
            appearance39.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.filesListView.Appearance = appearance39;
            this.filesListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.filesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance40.BorderColor = System.Drawing.Color.White;
            appearance40.FontData.BoldAsString = "False";
            appearance40.FontData.Name = "Tahoma";
            appearance40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            appearance40.ForeColorDisabled = System.Drawing.Color.Gray;
            appearance40.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.filesListView.ItemSettings.Appearance = appearance40;
            appearance41.FontData.BoldAsString = "False";
            appearance41.FontData.Name = "Tahoma";
            this.filesListView.ItemSettings.SelectedAppearance = appearance41;
            this.filesListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.filesListView.Location = new System.Drawing.Point(0, 58);
            this.filesListView.Name = "filesListView";
            this.filesListView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.filesListView.Size = new System.Drawing.Size(150, 0);
            this.filesListView.TabIndex = 105;
            this.filesListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.SingleColumn;
            this.filesListView.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.filesListView.ViewSettingsList.ImageList = this.batchImageList;
            this.filesListView.ViewSettingsList.MultiColumn = false;
            // 
            // filePanel
            // 
            this.filePanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.filePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filePanel.Location = new System.Drawing.Point(0, 20);
            this.filePanel.Name = "filePanel";
            this.filePanel.Size = new System.Drawing.Size(150, 38);
            this.filePanel.TabIndex = 65;
            // 
            // drarinixLabel6
            // 
            appearance42.BackColor = System.Drawing.Color.Silver;
            appearance42.TextHAlignAsString = "Left";
            appearance42.TextVAlignAsString = "Middle";
            this.drarinixLabel6.Appearance = appearance42;
            this.drarinixLabel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel6.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel6.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel6.Name = "drarinixLabel6";
            this.drarinixLabel6.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel6.Size = new System.Drawing.Size(150, 20);
            this.drarinixLabel6.TabIndex = 62;
            this.drarinixLabel6.Text = "Select input files";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.processListView);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel7);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel9);
            this.ultraTabPageControl3.Controls.Add(this.seperatorLabel1);
            this.ultraTabPageControl3.Controls.Add(this.headerLabel);
            this.ultraTabPageControl3.Controls.Add(this.buttonPanel);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel11);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel10);
            this.ultraTabPageControl3.Controls.Add(this.seperatorLabel2);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel8);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(996, 566);
            // 
            // processListView
            // 
            this.processListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.No,
            this.FilePath,
            this.FileSize,
            this.Progress});
            this.processListView.ControlPadding = 0;
            this.processListView.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.processListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.processListView.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.processListView.FullRowSelect = true;
            this.processListView.GridLines = true;
            this.processListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.processListView.Location = new System.Drawing.Point(2, 59);
            this.processListView.MultiSelect = false;
            this.processListView.Name = "processListView";
            this.processListView.Size = new System.Drawing.Size(992, 459);
            this.processListView.TabIndex = 64;
            this.processListView.UseCompatibleStateImageBehavior = false;
            this.processListView.View = System.Windows.Forms.View.Details;
            this.processListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.processListView_ItemSelectionChanged);
            // 
            // No
            // 
            this.No.Text = "No.";
            this.No.Width = 40;
            // 
            // FilePath
            // 
            this.FilePath.Text = "File Path";
            this.FilePath.Width = 720;
            // 
            // FileSize
            // 
            this.FileSize.Text = "Size";
            this.FileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.FileSize.Width = 70;
            // 
            // Progress
            // 
            this.Progress.Text = "Result";
            this.Progress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Progress.Width = 138;
            // 
            // drarinixLabel7
            // 
            appearance49.BackColor = System.Drawing.Color.Silver;
            appearance49.TextHAlignAsString = "Left";
            appearance49.TextVAlignAsString = "Middle";
            this.drarinixLabel7.Appearance = appearance49;
            this.drarinixLabel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel7.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel7.Location = new System.Drawing.Point(2, 39);
            this.drarinixLabel7.Name = "drarinixLabel7";
            this.drarinixLabel7.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel7.Size = new System.Drawing.Size(992, 20);
            this.drarinixLabel7.TabIndex = 63;
            this.drarinixLabel7.Text = "a. Selected files to be processed";
            // 
            // drarinixLabel8
            // 
            appearance53.BackColor = System.Drawing.Color.SteelBlue;
            this.drarinixLabel8.Appearance = appearance53;
            this.drarinixLabel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel8.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel8.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel8.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel8.Name = "drarinixLabel8";
            this.drarinixLabel8.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel8.Size = new System.Drawing.Size(996, 2);
            this.drarinixLabel8.TabIndex = 52;
            // 
            // headerLabel
            // 
            appearance54.BackColor = System.Drawing.Color.White;
            appearance54.ForeColor = System.Drawing.Color.SteelBlue;
            appearance54.TextHAlignAsString = "Left";
            appearance54.TextVAlignAsString = "Middle";
            this.headerLabel.Appearance = appearance54;
            this.headerLabel.Controls.Add(this.stepLabel);
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLabel.Location = new System.Drawing.Point(2, 2);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Padding = new System.Drawing.Size(2, 0);
            this.headerLabel.Size = new System.Drawing.Size(992, 35);
            this.headerLabel.TabIndex = 51;
            this.headerLabel.TabStop = true;
            this.headerLabel.Value = "<span style=\"color:Black; font-family:Arial; font-weight:bold; font-size:16pt;\">B" +
                "atch Translation</span>";
            // 
            // stepLabel
            // 
            appearance55.BackColor = System.Drawing.Color.Transparent;
            appearance55.ForeColor = System.Drawing.Color.Green;
            appearance55.TextHAlignAsString = "Right";
            appearance55.TextVAlignAsString = "Middle";
            this.stepLabel.Appearance = appearance55;
            this.stepLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.stepLabel.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepLabel.ImageSize = new System.Drawing.Size(24, 24);
            this.stepLabel.Location = new System.Drawing.Point(844, 0);
            this.stepLabel.Name = "stepLabel";
            this.stepLabel.Padding = new System.Drawing.Size(2, 0);
            this.stepLabel.Size = new System.Drawing.Size(148, 35);
            this.stepLabel.TabIndex = 53;
            this.stepLabel.Text = "Step: 1 of 3";
            // 
            // seperatorLabel2
            // 
            appearance57.BackColor = System.Drawing.Color.SteelBlue;
            this.seperatorLabel2.Appearance = appearance57;
            this.seperatorLabel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperatorLabel2.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seperatorLabel2.ImageSize = new System.Drawing.Size(24, 24);
            this.seperatorLabel2.Location = new System.Drawing.Point(0, 564);
            this.seperatorLabel2.Name = "seperatorLabel2";
            this.seperatorLabel2.Padding = new System.Drawing.Size(2, 0);
            this.seperatorLabel2.Size = new System.Drawing.Size(996, 2);
            this.seperatorLabel2.TabIndex = 50;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = System.Drawing.Color.White;
            this.buttonPanel.Controls.Add(this.drarinixAvailableCoresLabel);
            this.buttonPanel.Controls.Add(this.drarinixParallelProcessFilesLabel);
            this.buttonPanel.Controls.Add(this.drarinixParallelProcessingFilesCombobox);
            this.buttonPanel.Controls.Add(this.ConflictButton);
            this.buttonPanel.Controls.Add(this.warningLabel);
            this.buttonPanel.Controls.Add(this.prevBtn);
            this.buttonPanel.Controls.Add(this.nextBtn);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(2, 520);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(992, 44);
            this.buttonPanel.TabIndex = 49;
            // 
            // ConflictButton
            // 
            this.ConflictButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ConflictButton.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ConflictButton.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.ConflictButton.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.ConflictButton.Appearance.BorderColor = System.Drawing.Color.Gray;
            this.ConflictButton.Appearance.BorderColor2 = System.Drawing.Color.Gray;
            this.ConflictButton.Appearance.FontData.Name = "Tahoma";
            this.ConflictButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.ConflictButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConflictButton.HotTrackAppearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            this.ConflictButton.HotTrackAppearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            this.ConflictButton.HotTrackAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.ConflictButton.Location = new System.Drawing.Point(625, 11);
            this.ConflictButton.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ConflictButton.Name = "ConflictButton";
            this.ConflictButton.PressedAppearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            this.ConflictButton.PressedAppearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            this.ConflictButton.PressedAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.ConflictButton.ShowFocusRect = false;
            this.ConflictButton.Size = new System.Drawing.Size(140, 23);
            this.ConflictButton.TabIndex = 3;
            this.ConflictButton.Text = "Show Conflict(s) only";
            this.ConflictButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ConflictButton.Visible = false;
            this.ConflictButton.Click += new System.EventHandler(this.ConflictButton_Click);
            // 
            // warningLabel
            // 
            appearance58.BackColor = System.Drawing.Color.Transparent;
            appearance58.ForeColor = System.Drawing.Color.Red;
            appearance58.Image = ((object)(resources.GetObject("appearance58.Image")));
            appearance58.TextHAlignAsString = "Left";
            appearance58.TextVAlignAsString = "Middle";
            this.warningLabel.Appearance = appearance58;
            this.warningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningLabel.ImageSize = new System.Drawing.Size(24, 24);
            this.warningLabel.Location = new System.Drawing.Point(2, 2);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Padding = new System.Drawing.Size(2, 0);
            this.warningLabel.Size = new System.Drawing.Size(772, 39);
            this.warningLabel.TabIndex = 2;
            this.warningLabel.Visible = false;
            // 
            // prevBtn
            // 
            this.prevBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance59.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance59.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance59.BorderColor = System.Drawing.Color.Gray;
            appearance59.BorderColor2 = System.Drawing.Color.Gray;
            appearance59.FontData.Name = "Tahoma";
            this.prevBtn.Appearance = appearance59;
            this.prevBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.prevBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance60.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance60.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.prevBtn.HotTrackAppearance = appearance60;
            this.prevBtn.Location = new System.Drawing.Point(780, 11);
            this.prevBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.prevBtn.Name = "prevBtn";
            appearance61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance61.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.prevBtn.PressedAppearance = appearance61;
            this.prevBtn.ShowFocusRect = false;
            this.prevBtn.Size = new System.Drawing.Size(100, 23);
            this.prevBtn.TabIndex = 0;
            this.prevBtn.Text = "<< Prev";
            this.prevBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.prevBtn.Visible = false;
            this.prevBtn.Click += new System.EventHandler(this.prevBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance62.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance62.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance62.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            appearance62.BorderColor = System.Drawing.Color.Gray;
            appearance62.BorderColor2 = System.Drawing.Color.Gray;
            appearance62.FontData.Name = "Tahoma";
            this.nextBtn.Appearance = appearance62;
            this.nextBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.nextBtn.Enabled = false;
            this.nextBtn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance66.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance66.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.nextBtn.HotTrackAppearance = appearance66;
            this.nextBtn.Location = new System.Drawing.Point(886, 11);
            this.nextBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.nextBtn.Name = "nextBtn";
            appearance67.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance67.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
            appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithSplit;
            this.nextBtn.PressedAppearance = appearance67;
            this.nextBtn.ShowFocusRect = false;
            this.nextBtn.Size = new System.Drawing.Size(100, 23);
            this.nextBtn.TabIndex = 1;
            this.nextBtn.Text = "Next >>";
            this.nextBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // drarinixLabel11
            // 
            appearance63.BackColor = System.Drawing.Color.Transparent;
            this.drarinixLabel11.Appearance = appearance63;
            this.drarinixLabel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.drarinixLabel11.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel11.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel11.Location = new System.Drawing.Point(0, 2);
            this.drarinixLabel11.Name = "drarinixLabel11";
            this.drarinixLabel11.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel11.Size = new System.Drawing.Size(2, 562);
            this.drarinixLabel11.TabIndex = 47;
            // 
            // drarinixLabel10
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.drarinixLabel10.Appearance = appearance2;
            this.drarinixLabel10.Dock = System.Windows.Forms.DockStyle.Right;
            this.drarinixLabel10.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel10.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel10.Location = new System.Drawing.Point(994, 2);
            this.drarinixLabel10.Name = "drarinixLabel10";
            this.drarinixLabel10.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel10.Size = new System.Drawing.Size(2, 562);
            this.drarinixLabel10.TabIndex = 46;
            // 
            // batchTabControl
            // 
            this.batchTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.batchTabControl.Controls.Add(this.ultraTabPageControl2);
            this.batchTabControl.Controls.Add(this.ultraTabPageControl3);
            this.batchTabControl.Controls.Add(this.ultraTabPageControl4);
            this.batchTabControl.Location = new System.Drawing.Point(6, 0);
            this.batchTabControl.Name = "batchTabControl";
            this.batchTabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.drarinixLabel9,
            this.seperatorLabel1,
            this.headerLabel,
            this.buttonPanel,
            this.drarinixLabel11,
            this.drarinixLabel10,
            this.seperatorLabel2,
            this.drarinixLabel8});
            this.batchTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.batchTabControl.Size = new System.Drawing.Size(996, 566);
            this.batchTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.batchTabControl.TabIndex = 1;
            ultraTab6.Key = "Page1";
            ultraTab6.TabPage = this.ultraTabPageControl4;
            ultraTab7.Key = "Page2";
            ultraTab7.TabPage = this.ultraTabPageControl2;
            ultraTab8.Key = "Page3";
            ultraTab8.TabPage = this.ultraTabPageControl3;
            this.batchTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab6,
            ultraTab7,
            ultraTab8});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.drarinixLabel9);
            this.ultraTabSharedControlsPage1.Controls.Add(this.seperatorLabel1);
            this.ultraTabSharedControlsPage1.Controls.Add(this.headerLabel);
            this.ultraTabSharedControlsPage1.Controls.Add(this.buttonPanel);
            this.ultraTabSharedControlsPage1.Controls.Add(this.drarinixLabel11);
            this.ultraTabSharedControlsPage1.Controls.Add(this.drarinixLabel10);
            this.ultraTabSharedControlsPage1.Controls.Add(this.seperatorLabel2);
            this.ultraTabSharedControlsPage1.Controls.Add(this.drarinixLabel8);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(996, 566);
            // 
            // drarinixLabel9
            // 
            appearance68.BackColor = System.Drawing.Color.SteelBlue;
            this.drarinixLabel9.Appearance = appearance68;
            this.drarinixLabel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.drarinixLabel9.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel9.ImageSize = new System.Drawing.Size(24, 24);
            this.drarinixLabel9.Location = new System.Drawing.Point(2, 518);
            this.drarinixLabel9.Name = "drarinixLabel9";
            this.drarinixLabel9.Padding = new System.Drawing.Size(2, 0);
            this.drarinixLabel9.Size = new System.Drawing.Size(992, 2);
            this.drarinixLabel9.TabIndex = 54;
            // 
            // seperatorLabel1
            // 
            appearance72.BackColor = System.Drawing.Color.SteelBlue;
            this.seperatorLabel1.Appearance = appearance72;
            this.seperatorLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.seperatorLabel1.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seperatorLabel1.ImageSize = new System.Drawing.Size(24, 24);
            this.seperatorLabel1.Location = new System.Drawing.Point(2, 37);
            this.seperatorLabel1.Name = "seperatorLabel1";
            this.seperatorLabel1.Padding = new System.Drawing.Size(2, 0);
            this.seperatorLabel1.Size = new System.Drawing.Size(992, 2);
            this.seperatorLabel1.TabIndex = 55;
            // 
            // outputDirBrowserDlg
            // 
            this.outputDirBrowserDlg.Description = "Set Output Folder";
            // 
            // batchToolTipManager
            // 
            appearance71.BackColor = System.Drawing.Color.White;
            appearance71.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance71.BorderColor = System.Drawing.Color.Silver;
            this.batchToolTipManager.Appearance = appearance71;
            this.batchToolTipManager.ContainingControl = this;
            this.batchToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.batchToolTipManager.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Formatted;
            // 
            // toolTipImageList
            // 
            this.toolTipImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolTipImageList.ImageStream")));
            this.toolTipImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.toolTipImageList.Images.SetKeyName(0, "Warning");
            this.toolTipImageList.Images.SetKeyName(1, "Batch");
            // 
            // Batch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.ClientSize = new System.Drawing.Size(1008, 611);
            this.Controls.Add(this.batchTabControl);
            this.Name = "Batch";
            this.Text = "Batch Translation";
            this.Resize += new System.EventHandler(this.Batch_Resize);
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputFileTypeTree)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.inputPanel.ResumeLayout(false);
            this.iPanel.ResumeLayout(false);
            this.ultraTabPageControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outputFileTypeTree)).EndInit();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.outputPanel.ResumeLayout(false);
            this.oPanel.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputTabControl)).EndInit();
            this.inputTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outputTabControl)).EndInit();
            this.outputTabControl.ResumeLayout(false);
            this.containerPanel.ResumeLayout(false);
            this.inputoption_panel.ResumeLayout(false);
            this.outputoption_panel.ResumeLayout(false);
            this.outputoption_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixFourthComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSecondComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixThirdComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixFirstComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixParallelProcessingFilesCombobox)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.foldersTreeView)).EndInit();
            this.folderPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputDirTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFolderOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesListView)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.headerLabel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.batchTabControl)).EndInit();
            this.batchTabControl.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
