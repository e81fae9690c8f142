using DRARINIX.TalviNix.WPFUserControls;
using System;
using System.Windows.Forms;

namespace DRARINIX.TalviNix
{
    partial class WPFFlattenAssembly
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 

        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private WPFFlattenAssemblyUC flattenAssemblyUI;
        
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;
        private System.Windows.Controls.StackPanel singleLevelAssemblyPanel;
        private System.Windows.Controls.StackPanel multiLevelAssemblyPanel;

        private DRARINIX.LorlaLio.WPFGroupBox insertToGroupBox;
        private DRARINIX.LorlaLio.WPFComboBox SubAssCombobox;

        private DRARINIX.LorlaLio.WPFGroupBox FlattenGroupBox;
        private DRARINIX.LorlaLio.WPFRadioButton FlattenOptionRadioBtn;
        private DRARINIX.LorlaLio.WPFRadioButton FlattenOptionRadioBtn1;
        private DRARINIX.LorlaLio.WPFCheckBox CreateNewDocCheckBox;
        protected DRARINIX.LorlaLio.WPFButton okButton;
        protected DRARINIX.LorlaLio.WPFButton cancelButton;

        private DRARINIX.LorlaLio.WPFCheckBox SinglelevelCreateNewDocCheckBox;
        protected DRARINIX.LorlaLio.WPFButton SingleLevelokButton;
        protected DRARINIX.LorlaLio.WPFButton SingleLevelClosebutton;
        private DRARINIX.LorlaLio.WPFCheckBox SingleBodyCheckBox;
        private DRARINIX.LorlaLio.WPFCheckBox SolidBodyCheckBox_dup;
        private DRARINIX.LorlaLio.WPFCheckBox CarryNamesCheckBox;
        private DRARINIX.LorlaLio.WPFCheckBox CarryNamesCheckBox_dup;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFFlattenAssembly));

            // WPF UI init are done here.

            //flattenAssemblyUI
            flattenAssemblyUI = new WPFFlattenAssemblyUC();
            //flattenAssemblyUI

            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();

            //CreateNewDocCheckBox
            this.CreateNewDocCheckBox = new DRARINIX.LorlaLio.WPFCheckBox();
            this.CreateNewDocCheckBox = flattenAssemblyUI.CreateNewDocCheckBox;
            //CreateNewDocCheckBox

            //okButton
            this.okButton = new DRARINIX.LorlaLio.WPFButton();
            this.okButton = flattenAssemblyUI.okButton;
            this.okButton.Click += new System.Windows.RoutedEventHandler(this.okButton_Click);
            //okButton

            //cancelButton
            this.cancelButton = new DRARINIX.LorlaLio.WPFButton();
            this.cancelButton = flattenAssemblyUI.cancelButton;
            this.cancelButton.Click += new System.Windows.RoutedEventHandler(this.closeButton_Click);
            //cancelButton

            //insertToGroupBox
            this.insertToGroupBox = new DRARINIX.LorlaLio.WPFGroupBox();
            this.insertToGroupBox = flattenAssemblyUI.insertToGroupBox;
            //insertToGroupBox

            //SubAssCombobox
            this.SubAssCombobox = new DRARINIX.LorlaLio.WPFComboBox();
            this.SubAssCombobox = flattenAssemblyUI.SubAssCombobox;
            this.SubAssCombobox.IsEditable = true;
            //SubAssCombobox

            //FlattenGroupBox
            this.FlattenGroupBox = new DRARINIX.LorlaLio.WPFGroupBox();
            this.FlattenGroupBox = flattenAssemblyUI.FlattenGroupBox;
            //FlattenGroupBox

            //FlattenOptionRadioBtn
            this.FlattenOptionRadioBtn = new DRARINIX.LorlaLio.WPFRadioButton();
            this.FlattenOptionRadioBtn = flattenAssemblyUI.FlattenOptionRadioBtn;
            //FlattenOptionRadioBtn

            //FlattenOptionRadioBtn1
            this.FlattenOptionRadioBtn1 = new DRARINIX.LorlaLio.WPFRadioButton();
            this.FlattenOptionRadioBtn1 = flattenAssemblyUI.FlattenOptionRadioBtn1;
            //FlattenOptionRadioBtn1

            //SinglelevelCreateNewDocCheckBox
            this.SinglelevelCreateNewDocCheckBox = new DRARINIX.LorlaLio.WPFCheckBox();
            this.SinglelevelCreateNewDocCheckBox = flattenAssemblyUI.SinglelevelCreateNewDocCheckBox;
            //SinglelevelCreateNewDocCheckBox

            //SingleLevelokButton
            this.SingleLevelokButton = new DRARINIX.LorlaLio.WPFButton();
            this.SingleLevelokButton = flattenAssemblyUI.SingleLevelokButton;
            this.SingleLevelokButton.Click += new System.Windows.RoutedEventHandler(this.okButton_Click);
            //SingleLevelokButton

            //SingleLevelClosebutton
            this.SingleLevelClosebutton = new DRARINIX.LorlaLio.WPFButton();
            this.SingleLevelClosebutton = flattenAssemblyUI.SingleLevelClosebutton;
            this.SingleLevelClosebutton.Click += new System.Windows.RoutedEventHandler(this.closeButton_Click);
            //SingleLevelClosebutton

            //SingleBodyCheckBox
            this.SingleBodyCheckBox = new DRARINIX.LorlaLio.WPFCheckBox();
            this.SingleBodyCheckBox = flattenAssemblyUI.SingleBodyCheckBox;
            //SingleBodyCheckBox

            //SolidBodyCheckBox_dup
            this.SolidBodyCheckBox_dup = new DRARINIX.LorlaLio.WPFCheckBox();
            this.SolidBodyCheckBox_dup = flattenAssemblyUI.SolidBodyCheckBox_dup;
            //SolidBodyCheckBox_dup

            //CarryNamesCheckBox
            this.CarryNamesCheckBox = new DRARINIX.LorlaLio.WPFCheckBox();
            this.CarryNamesCheckBox = flattenAssemblyUI.CarryNamesCheckBox;
            //CarryNamesCheckBox

            //CarryNamesCheckBox_dup
            this.CarryNamesCheckBox_dup = new DRARINIX.LorlaLio.WPFCheckBox();
            this.CarryNamesCheckBox_dup = flattenAssemblyUI.CarryNamesCheckBox_dup;
            //CarryNamesCheckBox_dup

            //singleLevelAssemblyPanel
            this.singleLevelAssemblyPanel = new System.Windows.Controls.StackPanel();
            this.singleLevelAssemblyPanel = flattenAssemblyUI.singleLevelAssemblyPanel;
            //singleLevelAssemblyPanel

            //multiLevelAssemblyPanel
            this.multiLevelAssemblyPanel = new System.Windows.Controls.StackPanel(); ;
            this.multiLevelAssemblyPanel = flattenAssemblyUI.multiLevelAssemblyPanel;
            //multiLevelAssemblyPanel

            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(206, 206);
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = flattenAssemblyUI;

            
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.ClientArea.Controls.Add(elementHost1);
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.myDialog.Size = new System.Drawing.Size(206, 206);


            this.Ok.Location = new System.Drawing.Point(-212, -15);
            this.Cancel.Location = new System.Drawing.Point(-197, -15);
            this.helpButton.Location = new System.Drawing.Point(176, 0);
            this.helpButton.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "DRARINIXFlattenAssembly";
            this.Size = new System.Drawing.Size(206, 206);

            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region ICCEFeatureUI Members
        /// <summary>
        /// This method returns the feature type
        /// </summary>
        /// <returns>Feature Type</returns>
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }
        /// <summary>
        /// This method posts the UI
        /// </summary>
        void DRARINIX.EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }
        /// <summary>
        /// This method responds to cancel operation
        /// </summary>
        void DRARINIX.EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }
        /// <summary>
        /// This method posts the appropriate help
        /// </summary>
        void DRARINIX.EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();

        }
        int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }
        /// <summary>
        /// This method sets and gets reference back to the  document
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument DRARINIX.EnSuiteUIUtility.IFeatureUI.Document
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
        /// <summary>
        /// This method identifies the subtoolbar of the feature's toolbar
        /// </summary>
        /// <returns></returns>
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }
        /// <summary>
        /// MultiselectToolbar to be configured to be either true or false for the enabling of multi select property
        /// </summary>
        /// <returns>True or False</returns>
        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
        /// <summary>
        /// This method returns the value to check whether the subtoolbar shows or not
        /// </summary>
        /// <returns></returns>
        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }
        /// <summary>
        /// This method initializes the command tag id and checked state of the subtoolbar command set item
        /// </summary>
        /// <param name="subOption"></param>
        /// <param name="checkedState"></param>
        void DRARINIX.EnSuiteUIUtility.IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
        #endregion
    }
}
