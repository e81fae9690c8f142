using System.Windows.Media.Media3D;
using DRARINIX.LorlaLio;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.TalviNix.WPFUserControls;

namespace DRARINIX.TalviNix
{


    partial class WPFAssemInterference
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private WPFAssemInterfernceUC assemInterfernceUI;


        private WPFLabel AssemTouchingListLabel;

        private System.Windows.Controls.DataGrid AssemreqdistGrid;
        private System.Windows.Controls.DataGrid AsssemTouchingGrid;
        private WPFCheckBox AssemInterfdistCheckBox1;
        private DRARINIXNumericSpinCntrlWpf drarinixAssemIntfdistSpinControl;
        private System.Windows.Controls.DataGrid AssemInterfGrid;
        private WPFLabel AssemInterfCompListLabel;

        private DRARINIXTransBodyList m_TransBodyList = new DRARINIXTransBodyList();

        private WPFLabel drarinixLabel1;
        private WPFButton globalInterferenceBtn;
        private WPFButton globalInterferenceBtn1;

        private System.Windows.Controls.Grid checkBoxGrid;
        private System.Windows.Controls.StackPanel assemDistPanel;
        private System.Windows.Controls.StackPanel dataGridPanel;
        private System.Windows.Controls.Grid labelPanel;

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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXAssemblyInterference));
            
            this.drarinixLabel1 = new DRARINIX.LorlaLio.WPFLabel();
            this.globalInterferenceBtn = new DRARINIX.LorlaLio.WPFButton();
            this.globalInterferenceBtn1 = new DRARINIX.LorlaLio.WPFButton();
            this.AssemInterfCompListLabel = new DRARINIX.LorlaLio.WPFLabel();
            elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.assemInterfernceUI = new DRARINIX.TalviNix.WPFUserControls.WPFAssemInterfernceUC();
            this.labelPanel = new System.Windows.Controls.Grid();
            this.labelPanel = this.assemInterfernceUI.labelPanel;
            this.drarinixAssemIntfdistSpinControl = new DRARINIX.LorlaLio.DRARINIXNumericSpinCntrlWpf();
            this.dataGridPanel = new System.Windows.Controls.StackPanel();
            this.dataGridPanel = this.assemInterfernceUI.DataGridpanel;
            this.AssemInterfGrid = new System.Windows.Controls.DataGrid();
            this.AssemInterfGrid = this.assemInterfernceUI.AssemInterfGrid;
            this.AssemInterfGrid.SelectionChanged += 
                     new System.Windows.Controls.SelectionChangedEventHandler(AssemInterfGrid_SelectionChanged);

            this.AsssemTouchingGrid = new System.Windows.Controls.DataGrid();
            this.AsssemTouchingGrid = this.assemInterfernceUI.AsssemTouchingGrid;
            this.AsssemTouchingGrid.SelectionChanged +=
                    new System.Windows.Controls.SelectionChangedEventHandler(AsssemTouchingGrid_SelectionChanged);
            this.AssemreqdistGrid = new System.Windows.Controls.DataGrid();
            this.AssemreqdistGrid = this.assemInterfernceUI.AssemreqdistGrid;
            this.AssemreqdistGrid.SelectionChanged +=
                     new System.Windows.Controls.SelectionChangedEventHandler(AssemreqdistGrid_SelectionChanged);

            this.checkBoxGrid = new System.Windows.Controls.Grid();
            this.checkBoxGrid = this.assemInterfernceUI.checkBoxGrid;
            this.AssemInterfdistCheckBox1 = new DRARINIX.LorlaLio.WPFCheckBox();
            this.assemDistPanel = new System.Windows.Controls.StackPanel();
            this.assemDistPanel = this.assemInterfernceUI.assemDistPanel;
            this.AssemInterfdistCheckBox1 = this.assemInterfernceUI.AssemInterfdistCheckBox1;
            this.AssemInterfdistCheckBox1.Checked += new System.Windows.RoutedEventHandler(
                                this.AssemInterfdistCheckBox1_CheckedChanged);
            this.AssemInterfdistCheckBox1.Unchecked += new System.Windows.RoutedEventHandler(
                                              this.AssemInterfdistCheckBox1_Unchecked);
            this.AssemTouchingListLabel = new DRARINIX.LorlaLio.WPFLabel();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();

            //
            // elementHost1
            //
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = assemInterfernceUI;
            this.elementHost1.AutoSize = true;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            //
            //Ok
            //
            this.Ok.Location = new System.Drawing.Point(2913, 3);
            this.Ok.Visible = false;
            //
            //Cancel
            //
            this.Cancel.Location = new System.Drawing.Point(2894, 3);
            this.Cancel.Visible = false;
            //
            //HelpButton
            //
            this.helpButton.Location = new System.Drawing.Point(314, 2);
            this.helpButton.Visible = false;

            this.drarinixLabel1 = assemInterfernceUI.assemInterLabel;
            this.globalInterferenceBtn = assemInterfernceUI.globalInterferenceBtn;
            this.globalInterferenceBtn1 = assemInterfernceUI.globalInterferenceBtn1;
            this.globalInterferenceBtn1.Click += new System.Windows.RoutedEventHandler(
                                        this.globalInterferenceBtn_Click);
            this.globalInterferenceBtn.Click += new System.Windows.RoutedEventHandler(
                                    this.globalInterferenceBtn_Click);
            this.drarinixAssemIntfdistSpinControl = assemInterfernceUI.wpfNumericSpinControl;
            this.drarinixAssemIntfdistSpinControl.Name = "drarinixAssemIntfdistSpinControl";
            this.drarinixAssemIntfdistSpinControl.UnitType =
                                      DRARINIX.LorlaLio.UnitType.linearDistance;
            this.drarinixAssemIntfdistSpinControl.Value = 0D;
            this.drarinixAssemIntfdistSpinControl.TabIndex = 32;
            this.drarinixAssemIntfdistSpinControl.Increment = 0.1;
            this.drarinixAssemIntfdistSpinControl.LinearUnits =
                 DRARINIX.LorlaLio.LinearUnits.INCHES;
            this.drarinixAssemIntfdistSpinControl.MaxValue = int.MaxValue;
            this.drarinixAssemIntfdistSpinControl.MinValue = 0;
            this.drarinixAssemIntfdistSpinControl.ValueChanged +=
                   new System.EventHandler(this.DrarinixAssemIntfdistSpinControl_ValueChanged);

            this.AssemInterfCompListLabel = assemInterfernceUI.AssemInterfCompListLabel;

            this.AssemInterfdistCheckBox1 = assemInterfernceUI.AssemInterfdistCheckBox1;
            this.AssemTouchingListLabel = assemInterfernceUI.AssemTouchingListLabel;
            //
            //	WPFAssemInterference
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Name = "DRARINIXAssemblyInterference";
            this.Size = new System.Drawing.Size(533, 614);
            this.Controls.SetChildIndex(this.myDialog, 0);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region IFeatureUI Members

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

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        IDocument IFeatureUI.Document
        { get { return base.Document; } set { base.Document = value; } }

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
