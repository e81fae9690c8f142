/*
 * Presents the viewer settings page and copies values both ways between its controls and the
 * shared static CADSettings.m_CADSettings object. The constructor builds the designer controls and
 * then refills the view combo boxes from enum descriptions. GetSettingsPages and RestoreUISettings
 * push the stored values into the controls through LoadCADSettings. SaveValues copies the controls
 * back and writes the settings XML file. Two handlers keep the orientation controls consistent:
 * the radio choice decides whether the preset combo or the axis panel is enabled, and each
 * horizontal axis change rebuilds the vertical list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using System.Reflection;
using Microsoft.Win32;
using DRARINIX.LorlaLio;
using DRARINIX.CADDocuments.FileAssociation;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Settings UI for CAD documents.
    /// </summary>
    public class CADSettingsUI : DRARINIXWizard, DRARINIX.EnSuiteUIUtility.ISettingsUI
    {
        #region Fields

        /// <summary>
        /// Product name passed to the constructor. It is later passed to the association UI and
        /// used as the caption of its error message box.
        /// </summary>
        private string strApplicationName;
        private System.ComponentModel.IContainer components;
        private UltraTabPageControl ultraTabPageControl1;
        private PictureBox pictureBox1;
        private DRARINIX.LorlaLio.DRARINIXTabControl drarinixTabControl2;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl3;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixTitleLabel1;
        private DRARINIXGroupBox drarinixGroupBox2;
        /// <summary>
        /// Items show "0" to "8" in order, so the selected index equals the number of decimal
        /// places shown. For example, index 3 displays "3".
        /// </summary>
        private DRARINIXComboBox drarinixDecimalUnitComboBox;
        private DRARINIXLabel drarinixLabel2;
        private DRARINIXGroupBox ccemodeltreeGroupBox;
        private DRARINIXCheckBox drarinixModelTreeCheckBox;
        private DRARINIXCheckBox drarinixShowOnlyAsmStructureCheckBox;
        private DRARINIXLabel drarinixLabel4;
        /// <summary>
        /// Items are mm, inch, cm, m in that order, so a stored defaultUnitIdx of 2 selects "cm".
        /// </summary>
        private DRARINIXComboBox drarinixDefaultDocumentUnitsComboBox;
        private DRARINIXLinkLabel drarinixLinkLabel1;
    
        private DRARINIXGroupBox drarinixGroupBox1;
        /// <summary>
        /// CheckedIndex 0 or 1 is cast directly to VIEW_AS_CAD_MODE when saving.
        /// </summary>
        private DRARINIXRadioButton StandardViewRB;
        private DRARINIXComboBox selectCB;
        /// <summary>
        /// Holds the horizontal and vertical axis combos. It starts disabled and is enabled only
        /// when the second radio item is checked.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// Its designer items are replaced whenever horizontalCB_ValueChanged runs, so its contents
        /// depend on the current horizontal choice.
        /// </summary>
        private DRARINIXComboBox verticalCB;
        private DRARINIXComboBox horizontalCB;
        private DRARINIXLabel drarinixLabel3;
        private DRARINIXLabel drarinixLabel6;
        private DRARINIXButton MngFileAssosicationBtn;
        private DRARINIXLabel MngAssociationLabel;
        #endregion

        #region Constructor

        public CADSettingsUI(string strProductName)
        {
            // Must run first, because the populate calls and the label text below use controls
            // that are created here.
            InitializeComponent();
            // Both combo boxes are refilled from the enum descriptions, replacing the items set by
            // the designer. Item order follows Enum.GetNames, and the saved indices and casts rely
            // on that order.
            PopulateViewAsCADComboBox(typeof(DRARINIX.EnSuiteUIUtility.VIEW_AS_CAD_TYPE), selectCB, strProductName);
            PopulateComboBox(typeof(DRARINIX.EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS), horizontalCB);
            // Assigned after the combo boxes are populated. The populate calls take the product
            // name as a parameter and don't read this field.
            strApplicationName = strProductName;

            // Completes the designer text "To add/view file associations with " into a sentence
            // that leads into the button beside it.
            MngAssociationLabel.Text= MngAssociationLabel.Text + strProductName+", click";
        }

        /// <summary>
        /// Load CAD Settings 
        /// </summary>
        public void LoadCADSettings()
        {
            // Combo indices are loaded straight from the shared settings. A stored index outside
            // the item range is not checked here.
            drarinixDecimalUnitComboBox.SelectedIndex = DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.units.decimalPoint;
            this.drarinixModelTreeCheckBox.Checked = DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.TreeView;
            this.drarinixShowOnlyAsmStructureCheckBox.Checked = DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.ShowOnlyAsmStructure;
            
            drarinixDefaultDocumentUnitsComboBox.SelectedIndex = DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.units.defaultUnitIdx;
            // When this changes the checked item, StandardViewRB_ValueChanged enables either
            // selectCB or panel1 to match the stored mode.
            StandardViewRB.CheckedIndex = (int)DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.Mode;
            selectCB.SelectedIndex = (int)DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.ViewAsCAD;
            // The horizontal index is set before the vertical one because setting it fires
            // horizontalCB_ValueChanged. That handler rebuilds verticalCB and resets it to index
            // 0, which would overwrite a vertical value set earlier.
            horizontalCB.SelectedIndex = (int)DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.FrontViewHorDir;
            // FrontViewverDir is an index into the filtered vertical list, not an enum value. It
            // only means something together with FrontViewHorDir.
            verticalCB.SelectedIndex = DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.FrontViewverDir;

        }

        /// <summary>
        /// Save the UI values to the CAD settings object.
        /// </summary>
        private void SaveCADSettings()
        {
            // Stores the index, which by the item order is also the count of decimal places.
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.units.decimalPoint = drarinixDecimalUnitComboBox.SelectedIndex;
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.TreeView = this.drarinixModelTreeCheckBox.Checked;
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.ShowOnlyAsmStructure = this.drarinixShowOnlyAsmStructureCheckBox.Checked;

            // Stores a position in the mm/inch/cm/m item list, not a unit value.
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.units.defaultUnitIdx = drarinixDefaultDocumentUnitsComboBox.SelectedIndex;
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.Mode = (DRARINIX.EnSuiteUIUtility.VIEW_AS_CAD_MODE)StandardViewRB.CheckedIndex;
            // The SelectedIndex casts assume the item order matches the enum's declared values.
            // Reordering the enum or adding items by hand breaks this mapping.
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.ViewAsCAD = (DRARINIX.EnSuiteUIUtility.VIEW_AS_CAD_TYPE)selectCB.SelectedIndex;
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.FrontViewHorDir = (DRARINIX.EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS)horizontalCB.SelectedIndex;
            // Stored as a plain index into the filtered list, unlike the horizontal value, which
            // is cast to FRONT_VIEW_DIRECTIONS.
            DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.FrontViewverDir = verticalCB.SelectedIndex;
        }

        #endregion

        #region Implementation

        public ArrayList GetSettingsPages()
        {
            // Settings are reloaded each time pages are requested, so the page shows the stored
            // values rather than unsaved edits from an earlier visit.
            LoadCADSettings();
            // The list holds only ultraTabPageControl3, the Viewer tab page that carries every
            // editable control on this form.
            ArrayList pages = new ArrayList();
            pages.Add(this.ultraTabPageControl3);
            return pages;
        }

        /// <summary>
        /// Copies the UI values into the shared settings object before writing the settings file.
        /// This always reports success.
        /// </summary>
        public bool SaveValues()
        {
            SaveCADSettings();
            // Runs after SaveCADSettings so the written file includes the values currently shown
            // in the controls.
            DRARINIX.EnSuiteUIUtility.CADSettings.SaveCADSettingXmlFile();
            return true;
        }

        /// <summary>
        /// Discards unsaved edits by reloading the controls from the shared settings object, which
        /// only SaveCADSettings changes from this class.
        /// </summary>
        public void RestoreUISettings()
        {
            LoadCADSettings();
        }

        /// <summary>
        /// Handler for Standard view radio buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardViewRB_ValueChanged(object sender, EventArgs e)
        {
            // Index 0 enables the preset-application choice. Index 1 enables the custom
            // horizontal/vertical axes. Any other index leaves the enabled states unchanged.
            int nCheckedIndex = StandardViewRB.CheckedIndex;
            switch (nCheckedIndex)
            {
                case 0:
                    this.selectCB.Enabled = true;
                    this.panel1.Enabled = false;
                    break;
                case 1:
                    this.selectCB.Enabled = false;
                    this.panel1.Enabled = true;
                    break;                
            }
        }
        /// <summary>
        /// Handler for Horizontal Combo Box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void horizontalCB_ValueChanged(object sender, EventArgs e)
        {
            // SelectedItem is assumed non-null here; the handler runs whenever the horizontal
            // choice changes, including when LoadCADSettings sets SelectedIndex.
            string SelectedItem = this.horizontalCB.SelectedItem.DisplayText;

            // Drops the leading sign so only the axis letter is matched. For example "-X" becomes
            // "X", so every description containing "X" is left out of the vertical list.
            string ModifiedItem = SelectedItem.Remove(0, 1);

            // The vertical list is rebuilt on every horizontal change, so its indices depend on
            // the horizontal choice. With "+X" selected it holds the four non-X directions, and
            // index 0 is the first of them.
            this.verticalCB.Items.Clear();
         
            // Uses the same GetNames order as PopulateComboBox, so the filtered list keeps the
            // enum's order.
            string[] EnumNames = Enum.GetNames(typeof(DRARINIX.EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS));

            foreach(string EnumName in EnumNames)
            {
                // Each name is parsed back to its value so that StringValueOf can return the
                // description shown to the user.
                DRARINIX.EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS enumVal = (DRARINIX.EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS)Enum.Parse(typeof(DRARINIX.EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS), EnumName);          
                string description = DRARINIX.EnSuiteUIUtility.EnumUtility.StringValueOf(enumVal);
                // This is a substring test on the axis letter, so both signs of the horizontal
                // axis are dropped. If the descriptions are +X, -X, +Y, -Y, +Z and -Z, choosing
                // "-Y" leaves +X, -X, +Z and -Z.
                if (!description.Contains(ModifiedItem))
                {
                    this.verticalCB.Items.Add(description); 
                }

            }

            // Resets the vertical choice to the first remaining direction, so an earlier vertical
            // index is never kept across a horizontal change.
            this.verticalCB.SelectedIndex = 0;            
        }



        /// <summary>
        /// Replaces the items with one description per enum name and selects the first item.
        /// Enum.GetNames orders names by underlying value, so the index equals the enum value only
        /// when the values run 0, 1, 2 and so on. The save and load casts depend on that.
        /// </summary>
        private void PopulateComboBox(Type enumType, DRARINIXComboBox comboBox)
        {
            comboBox.Items.Clear();
            string[] Names = Enum.GetNames(enumType);

            foreach (string name in Names)
            {
                object val = Enum.Parse(enumType, name);
                // A boxed enum value is always an Enum, so this cast does not yield null.
                string description = DRARINIX.EnSuiteUIUtility.EnumUtility.StringValueOf(val as Enum);              
                comboBox.Items.Add(description);               
            }

            // Gives the combo a selection before LoadCADSettings runs. For horizontalCB, a change
            // here can raise ValueChanged and build the vertical list.
            comboBox.SelectedIndex = 0;
        }


        /// <summary>
        /// Works like PopulateComboBox, but substitutes sAppName for the entry whose description
        /// exactly matches "Default" (case-sensitive). The positions of the items do not change.
        /// </summary>
        private void PopulateViewAsCADComboBox(Type enumType, DRARINIXComboBox comboBox, string sAppName)
        {
            comboBox.Items.Clear();
            string[] Names = Enum.GetNames(enumType);

            foreach (string name in Names)
            {
                object val = Enum.Parse(enumType, name);
                string description = DRARINIX.EnSuiteUIUtility.EnumUtility.StringValueOf(val as Enum);
                // The enum entry whose description is "Default" is shown under the product name.
                // An empty or null name keeps "Default".
                if (description == "Default" && !string.IsNullOrEmpty(sAppName))
                {
                    description = sAppName;
                }
                comboBox.Items.Add(description);
            }

            comboBox.SelectedIndex = 0;
        }

        private void MngFileAssosicationBtn_Click(object sender, EventArgs e)
        {
            // A new association UI object is created on each click and released in the finally
            // block when it is a COM object.
            ApplicationAssociationRegistrationUI fileAssoc = new ApplicationAssociationRegistrationUI();
            try
            {
                // Any exception from the association UI is reported in a message box titled with
                // the product name, not rethrown.
                fileAssoc.LaunchAdvancedAssociationUI(this.strApplicationName);
            }
            catch
            {
                MessageBox.Show("Could not display the file association manager. Please repair the installation and try again.", this.strApplicationName);
            }
            finally
            {
                // Runs on both success and failure. ReleaseComObject throws for non-COM objects:
                // the stand-in (FileAssociation.cs) releases the shell's object itself.
                if (System.Runtime.InteropServices.Marshal.IsComObject(fileAssoc))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(fileAssoc);
            }
            return;
        }
        #endregion

       
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so the null check is what keeps
                // this call from failing. Components are released only when disposing is true, and
                // base.Dispose runs in both cases.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.drarinixTabControl2 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.MngAssociationLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.MngFileAssosicationBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.drarinixLabel6 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.verticalCB = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.horizontalCB = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.selectCB = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.StandardViewRB = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.ccemodeltreeGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixModelTreeCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixShowOnlyAsmStructureCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLinkLabel1 = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixDefaultDocumentUnitsComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixDecimalUnitComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixTitleLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl2)).BeginInit();
            this.drarinixTabControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalCB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalCB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectCB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardViewRB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccemodeltreeGroupBox)).BeginInit();
            this.ccemodeltreeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixModelTreeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixShowOnlyAsmStructureCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDefaultDocumentUnitsComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDecimalUnitComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(458, 320);
            // 
            // drarinixTabControl1
            // 
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Location = new System.Drawing.Point(75, 0);
            this.drarinixTabControl1.Size = new System.Drawing.Size(458, 320);
            ultraTab3.TabPage = this.ultraTabPageControl1;
            ultraTab3.Text = "tab1";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3});
            this.drarinixTabControl1.TabPageMargins.ForceSerialization = true;
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl1, 0);
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.pictureBox1);
            this.ultraTabPageControl1.Controls.Add(this.drarinixTabControl2);
            this.ultraTabPageControl1.Controls.Add(this.drarinixTitleLabel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(458, 320);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(1, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // drarinixTabControl2
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.drarinixTabControl2.Appearance = appearance2;
            this.drarinixTabControl2.Controls.Add(this.ultraTabSharedControlsPage2);
            this.drarinixTabControl2.Controls.Add(this.ultraTabPageControl3);
            this.drarinixTabControl2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixTabControl2.Location = new System.Drawing.Point(15, 79);
            this.drarinixTabControl2.Name = "drarinixTabControl2";
            this.drarinixTabControl2.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.drarinixTabControl2.Size = new System.Drawing.Size(428, 238);
            this.drarinixTabControl2.TabIndex = 15;
            this.drarinixTabControl2.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            ultraTab5.Key = "Viewer";
            ultraTab5.TabPage = this.ultraTabPageControl3;
            ultraTab5.Text = "Viewer";
            this.drarinixTabControl2.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(424, 212);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.MngAssociationLabel);
            this.ultraTabPageControl3.Controls.Add(this.MngFileAssosicationBtn);
            this.ultraTabPageControl3.Controls.Add(this.drarinixGroupBox1);
            this.ultraTabPageControl3.Controls.Add(this.ccemodeltreeGroupBox);
            this.ultraTabPageControl3.Controls.Add(this.drarinixGroupBox2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(424, 212);
            // 
            // MngAssociationLabel
            // 
            appearance4.TextHAlignAsString = "Left";
            appearance4.TextVAlignAsString = "Middle";
            this.MngAssociationLabel.Appearance = appearance4;
            this.MngAssociationLabel.Location = new System.Drawing.Point(8, 186);
            this.MngAssociationLabel.Name = "MngAssociationLabel";
            this.MngAssociationLabel.Size = new System.Drawing.Size(270, 20);
            this.MngAssociationLabel.TabIndex = 6;
            this.MngAssociationLabel.Text = "To add/view file associations with ";
            // 
            // MngFileAssosicationBtn
            // 
            this.MngFileAssosicationBtn.Location = new System.Drawing.Point(281, 183);
            this.MngFileAssosicationBtn.Name = "MngFileAssosicationBtn";
            this.MngFileAssosicationBtn.Size = new System.Drawing.Size(140, 26);
            this.MngFileAssosicationBtn.TabIndex = 5;
            this.MngFileAssosicationBtn.Text = "Manage associations";
            this.MngFileAssosicationBtn.Click += new System.EventHandler(this.MngFileAssosicationBtn_Click);
            // 
            // drarinixGroupBox1
            // 
            this.drarinixGroupBox1.Controls.Add(this.panel1);
            this.drarinixGroupBox1.Controls.Add(this.selectCB);
            this.drarinixGroupBox1.Controls.Add(this.StandardViewRB);
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance1;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(8, 107);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(408, 72);
            this.drarinixGroupBox1.TabIndex = 4;
            this.drarinixGroupBox1.Text = "Standard View Orientation";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.drarinixLabel6);
            this.panel1.Controls.Add(this.verticalCB);
            this.panel1.Controls.Add(this.horizontalCB);
            this.panel1.Controls.Add(this.drarinixLabel3);
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(137, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(213, 28);
            this.panel1.TabIndex = 11;
            // 
            // drarinixLabel6
            // 
            appearance7.TextHAlignAsString = "Left";
            appearance7.TextVAlignAsString = "Middle";
            this.drarinixLabel6.Appearance = appearance7;
            this.drarinixLabel6.Location = new System.Drawing.Point(5, 4);
            this.drarinixLabel6.Name = "drarinixLabel6";
            this.drarinixLabel6.Size = new System.Drawing.Size(61, 20);
            this.drarinixLabel6.TabIndex = 18;
            this.drarinixLabel6.Text = "Horizontal";
            // 
            // verticalCB
            // 
            this.verticalCB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.verticalCB.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "inch";
            valueListItem1.DisplayText = "+Y";
            valueListItem2.DataValue = "m";
            valueListItem2.DisplayText = "-Y";
            valueListItem3.DataValue = "ValueListItem4";
            valueListItem3.DisplayText = "+Z";
            valueListItem4.DataValue = "ValueListItem5";
            valueListItem4.DisplayText = "-Z";
            this.verticalCB.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
            this.verticalCB.Location = new System.Drawing.Point(161, 4);
            this.verticalCB.Name = "verticalCB";
            this.verticalCB.Size = new System.Drawing.Size(37, 21);
            this.verticalCB.TabIndex = 17;
            this.verticalCB.Tag = "";
            this.verticalCB.Text = "+Y";
            // 
            // horizontalCB
            // 
            this.horizontalCB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.horizontalCB.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem9.DataValue = "mm";
            valueListItem9.DisplayText = "+X";
            valueListItem11.DataValue = "cm";
            valueListItem11.DisplayText = "-X";
            valueListItem13.DataValue = "inch";
            valueListItem13.DisplayText = "+Y";
            valueListItem15.DataValue = "m";
            valueListItem15.DisplayText = "-Y";
            valueListItem17.DataValue = "ValueListItem4";
            valueListItem17.DisplayText = "+Z";
            valueListItem19.DataValue = "ValueListItem5";
            valueListItem19.DisplayText = "-Z";
            this.horizontalCB.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem9,
            valueListItem11,
            valueListItem13,
            valueListItem15,
            valueListItem17,
            valueListItem19});
            this.horizontalCB.Location = new System.Drawing.Point(66, 4);
            this.horizontalCB.Name = "horizontalCB";
            this.horizontalCB.Size = new System.Drawing.Size(37, 21);
            this.horizontalCB.TabIndex = 16;
            this.horizontalCB.Text = "+X";
            this.horizontalCB.ValueChanged += new System.EventHandler(this.horizontalCB_ValueChanged);
            // 
            // drarinixLabel3
            // 
            appearance9.TextHAlignAsString = "Left";
            appearance9.TextVAlignAsString = "Middle";
            this.drarinixLabel3.Appearance = appearance9;
            this.drarinixLabel3.Location = new System.Drawing.Point(111, 4);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Size = new System.Drawing.Size(61, 20);
            this.drarinixLabel3.TabIndex = 15;
            this.drarinixLabel3.Text = "Vertical";
            // 
            // selectCB
            // 
            this.selectCB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.selectCB.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem5.DataValue = "m";
            valueListItem5.DisplayText = "Solidworks";
            valueListItem25.DataValue = "ValueListItem1";
            valueListItem25.DisplayText = "NX";
            valueListItem26.DataValue = "ValueListItem2";
            valueListItem26.DisplayText = "Catia V5";
            valueListItem27.DataValue = "ValueListItem3";
            valueListItem27.DisplayText = "Pro E";
            this.selectCB.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem25,
            valueListItem26,
            valueListItem27});
            this.selectCB.Location = new System.Drawing.Point(203, 15);
            this.selectCB.Name = "selectCB";
            this.selectCB.Size = new System.Drawing.Size(132, 21);
            this.selectCB.TabIndex = 10;
            this.selectCB.Text = "Solidworks";
            // 
            // StandardViewRB
            // 
            this.StandardViewRB.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem28.DataValue = "Default Item";
            valueListItem28.DisplayText = " Use default view orientation of ";
            valueListItem29.DataValue = "ValueListItem1";
            valueListItem29.DisplayText = " Define Front view";
            this.StandardViewRB.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem28,
            valueListItem29});
            this.StandardViewRB.ItemSpacingHorizontal = 80;
            this.StandardViewRB.ItemSpacingVertical = 15;
            this.StandardViewRB.Location = new System.Drawing.Point(25, 11);
            this.StandardViewRB.Name = "StandardViewRB";
            this.StandardViewRB.Size = new System.Drawing.Size(174, 53);
            this.StandardViewRB.TabIndex = 0;
            this.StandardViewRB.ValueChanged += new System.EventHandler(this.StandardViewRB_ValueChanged);
            // 
            // ccemodeltreeGroupBox
            // 
            this.ccemodeltreeGroupBox.Controls.Add(this.drarinixModelTreeCheckBox);
            this.ccemodeltreeGroupBox.Controls.Add(this.drarinixShowOnlyAsmStructureCheckBox);
            appearance16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ccemodeltreeGroupBox.HeaderAppearance = appearance16;
            this.ccemodeltreeGroupBox.Location = new System.Drawing.Point(8, 15);
            this.ccemodeltreeGroupBox.Name = "ccemodeltreeGroupBox";
            this.ccemodeltreeGroupBox.Size = new System.Drawing.Size(199, 90);
            this.ccemodeltreeGroupBox.TabIndex = 3;
            this.ccemodeltreeGroupBox.Text = "Model Tree";
            // 
            // drarinixModelTreeCheckBox
            // 
            this.drarinixModelTreeCheckBox.Location = new System.Drawing.Point(16, 22);
            this.drarinixModelTreeCheckBox.Name = "drarinixModelTreeCheckBox";
            this.drarinixModelTreeCheckBox.Size = new System.Drawing.Size(114, 14);
            this.drarinixModelTreeCheckBox.TabIndex = 0;
            this.drarinixModelTreeCheckBox.Text = "Show Model Tree.";
            // 
            // drarinixShowOnlyAsmStructureCheckBox
            // 
            this.drarinixShowOnlyAsmStructureCheckBox.Location = new System.Drawing.Point(16, 42);
            this.drarinixShowOnlyAsmStructureCheckBox.Name = "drarinixShowOnlyAsmStructureCheckBox";
            this.drarinixShowOnlyAsmStructureCheckBox.Size = new System.Drawing.Size(200, 14);
            this.drarinixShowOnlyAsmStructureCheckBox.TabIndex = 0;
            this.drarinixShowOnlyAsmStructureCheckBox.Text = "Show only Assembly Structure";
            // 
            // drarinixGroupBox2
            // 
            this.drarinixGroupBox2.Controls.Add(this.drarinixLinkLabel1);
            this.drarinixGroupBox2.Controls.Add(this.drarinixLabel4);
            this.drarinixGroupBox2.Controls.Add(this.drarinixDefaultDocumentUnitsComboBox);
            this.drarinixGroupBox2.Controls.Add(this.drarinixDecimalUnitComboBox);
            this.drarinixGroupBox2.Controls.Add(this.drarinixLabel2);
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance6;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(213, 15);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(203, 90);
            this.drarinixGroupBox2.TabIndex = 2;
            this.drarinixGroupBox2.Text = "Units";
            // 
            // drarinixLinkLabel1
            // 
            appearance10.TextVAlignAsString = "Middle";
            this.drarinixLinkLabel1.Appearance = appearance10;
            this.drarinixLinkLabel1.Location = new System.Drawing.Point(12, 40);
            this.drarinixLinkLabel1.Name = "drarinixLinkLabel1";
            this.drarinixLinkLabel1.Size = new System.Drawing.Size(185, 21);
            this.drarinixLinkLabel1.TabIndex = 11;
            this.drarinixLinkLabel1.TabStop = true;
            this.drarinixLinkLabel1.Value = "(Units to be used when not defined)";
            // 
            // drarinixLabel4
            // 
            appearance11.TextHAlignAsString = "Left";
            appearance11.TextVAlignAsString = "Middle";
            this.drarinixLabel4.Appearance = appearance11;
            this.drarinixLabel4.Location = new System.Drawing.Point(12, 17);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Size = new System.Drawing.Size(92, 20);
            this.drarinixLabel4.TabIndex = 4;
            this.drarinixLabel4.Text = "Default units      :";
            // 
            // drarinixDefaultDocumentUnitsComboBox
            // 
            this.drarinixDefaultDocumentUnitsComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixDefaultDocumentUnitsComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem20.DataValue = "mm";
            valueListItem20.DisplayText = "mm";
            valueListItem21.DataValue = "inch";
            valueListItem21.DisplayText = "inch";
            valueListItem22.DataValue = "cm";
            valueListItem22.DisplayText = "cm";
            valueListItem30.DataValue = "m";
            valueListItem30.DisplayText = "m";
            this.drarinixDefaultDocumentUnitsComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem20,
            valueListItem21,
            valueListItem22,
            valueListItem30});
            this.drarinixDefaultDocumentUnitsComboBox.Location = new System.Drawing.Point(108, 17);
            this.drarinixDefaultDocumentUnitsComboBox.Name = "drarinixDefaultDocumentUnitsComboBox";
            this.drarinixDefaultDocumentUnitsComboBox.Size = new System.Drawing.Size(55, 21);
            this.drarinixDefaultDocumentUnitsComboBox.TabIndex = 3;
            this.drarinixDefaultDocumentUnitsComboBox.Text = "mm";
            // 
            // drarinixDecimalUnitComboBox
            // 
            this.drarinixDecimalUnitComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixDecimalUnitComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem31.DataValue = "ValueListItem0";
            valueListItem31.DisplayText = "0";
            valueListItem35.DataValue = "ValueListItem1";
            valueListItem35.DisplayText = "1";
            valueListItem36.DataValue = "ValueListItem2";
            valueListItem36.DisplayText = "2";
            valueListItem37.DataValue = "ValueListItem3";
            valueListItem37.DisplayText = "3";
            valueListItem38.DataValue = "ValueListItem4";
            valueListItem38.DisplayText = "4";
            valueListItem39.DataValue = "ValueListItem5";
            valueListItem39.DisplayText = "5";
            valueListItem40.DataValue = "ValueListItem6";
            valueListItem40.DisplayText = "6";
            valueListItem41.DataValue = "ValueListItem7";
            valueListItem41.DisplayText = "7";
            valueListItem42.DataValue = "ValueListItem8";
            valueListItem42.DisplayText = "8";
            this.drarinixDecimalUnitComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem31,
            valueListItem35,
            valueListItem36,
            valueListItem37,
            valueListItem38,
            valueListItem39,
            valueListItem40,
            valueListItem41,
            valueListItem42});
            this.drarinixDecimalUnitComboBox.Location = new System.Drawing.Point(110, 63);
            this.drarinixDecimalUnitComboBox.Name = "drarinixDecimalUnitComboBox";
            this.drarinixDecimalUnitComboBox.Size = new System.Drawing.Size(40, 21);
            this.drarinixDecimalUnitComboBox.TabIndex = 2;
            // 
            // drarinixLabel2
            // 
            appearance12.TextHAlignAsString = "Left";
            appearance12.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance12;
            this.drarinixLabel2.Location = new System.Drawing.Point(12, 63);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(92, 20);
            this.drarinixLabel2.TabIndex = 1;
            this.drarinixLabel2.Text = "Decimal places  :";
            // 
            // drarinixTitleLabel1
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.ForeColor = System.Drawing.Color.DimGray;
            appearance13.TextVAlignAsString = "Middle";
            this.drarinixTitleLabel1.Appearance = appearance13;
            this.drarinixTitleLabel1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixTitleLabel1.Location = new System.Drawing.Point(66, 15);
            this.drarinixTitleLabel1.Name = "drarinixTitleLabel1";
            this.drarinixTitleLabel1.Size = new System.Drawing.Size(375, 45);
            this.drarinixTitleLabel1.TabIndex = 14;
            this.drarinixTitleLabel1.Text = "Viewer Settings";
            this.drarinixTitleLabel1.UseAppStyling = false;
            // 
            // CADSettingsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(534, 373);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CADSettingsUI";
            this.Text = "CAD Settings";
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl2)).EndInit();
            this.drarinixTabControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.drarinixGroupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalCB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalCB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectCB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardViewRB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccemodeltreeGroupBox)).EndInit();
            this.ccemodeltreeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixModelTreeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixShowOnlyAsmStructureCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            this.drarinixGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDefaultDocumentUnitsComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDecimalUnitComboBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
