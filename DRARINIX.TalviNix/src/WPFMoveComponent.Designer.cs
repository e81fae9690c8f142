using System.Windows.Controls;
using System.Windows.Forms;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.TalviNix.WPFUserControls;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

namespace DRARINIX.TalviNix
{
    public partial class WPFMoveComponent
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXAssemTransformations));

            this.ccecomptransfdispZEditBox = new WPFEditBox();
            this.ccecomptransfdispXEditBox = new WPFEditBox();
            this.ccecomptransfdispYEditBox = new WPFEditBox();
            this.ccecompTransfdispUnitLabel = new WPFUnitLabel();
            this.rotateLabel = new WPFLabel();
            this.drarinixSprcDirTranslateSpinCtrl = new DRARINIXNumericSpinCntrlWpf();
            this.drarinixUnitLabel1 = new WPFUnitLabel();
            this.drarinixSprcDirRotateSpinCtrl = new DRARINIXNumericSpinCntrlWpf();
            this.MoveCompHeaderLabel = new WPFLabel();
            this.headerCancelButton = new WPFButton();
            this.drarinixMoveCompDestinationCSysPickCtrl = new CCECADControls.DRARINIXPickControl();
            this.ccecompmovecsysOKButton = new WPFButton();
            this.drarinixMoveCompSourceCSysPickCtrl = new CCECADControls.DRARINIXPickControl();
            this.ccecompmovecsyscompnameComboBox = new WPFComboBox();
            this.ccecompmovecsyscancelButton = new WPFButton();
            this.drarinixAboutSysLabel = new WPFLabel();
            this.drarinixButton1 = new WPFButton();
            this.ccecomptransfmovetypeComboBox = new WPFComboBox();

            this.drarinixAboutCSysPickCtrl = new CCECADControls.DRARINIXPickControl();
            this.ccecomptransfcompnameComboBox = new WPFComboBox();
            this.ccecomptransCancelButton = new WPFButton();
            this.ccecomptransOKButton = new WPFButton();

            this.MoveCompSpecDirDirectionCtrl = new CCECADControls.DRARINIXDirectionControl();
            this.ccecompSpecDirmovetypeComboBox = new WPFComboBox();
            this.drarinixSpecDirLabel = new WPFLabel();
            this.drarinixButton2 = new WPFButton();
            this.ccecompInSpecDircompnameComboBox = new WPFComboBox();
            this.ccecompSpecDirCancelButton = new WPFButton();
            this.ccecompSpecDirOKButton = new WPFButton();
            this.drarinixTabControl1 = new DRARINIX.LorlaLio.WPFTabControl();
            this.moveCompUI = new WPFMoveComponentUC();

            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispZEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispXEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispYEditBox)).BeginInit();
            this.SuspendLayout();
            //
            // elementHost1
            //
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            elementHost1.Location = new System.Drawing.Point(0, 0);
            elementHost1.Name = "elementHost1";
            elementHost1.AutoSize = true;
            elementHost1.MinimumSize = new System.Drawing.Size(207, 0);
            elementHost1.TabIndex = 3;
            elementHost1.Text = "elementHost1";
            this.elementHost1.Child = moveCompUI;
            this.drarinixTabControl1 = this.moveCompUI.drarinixTabControl1;
            this.drarinixTabControl1.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.Tabctrl_SelectionChanged);
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            //

            this.myDialog.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myDialog.Width = 207;
            this.myDialog.AutoSize = true;

            this.Ok.Location = new System.Drawing.Point(-8507, -16);
            this.Ok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Ok.Size = new System.Drawing.Size(19, 18);
            this.Ok.Visible = false;

            this.Cancel.Location = new System.Drawing.Point(-8425, -17);
            this.Cancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cancel.Size = new System.Drawing.Size(19, 18);
            this.Cancel.Visible = false;

            this.helpButton.Visible = false;

            //
            // ccecomptransfdispZEditBox
            //
            this.ccecomptransfdispZEditBox = this.moveCompUI.translate3;
            this.ccecomptransfdispZEditBox.Text = "0";
            //
            // ccecomptransfdispXEditBox
            // 
            this.ccecomptransfdispXEditBox = this.moveCompUI.translate1;
            this.ccecomptransfdispXEditBox.Text = "0";
            //
            // ccecomptransfdispYEditBox
            // 
            this.ccecomptransfdispYEditBox = this.moveCompUI.translate2;
            this.ccecomptransfdispYEditBox.Text = "0";
            //
            // ccecompTransfdispUnitLabel
            // 
            this.ccecompTransfdispUnitLabel = this.moveCompUI.ccecompTransfdispUnitLabel;
            this.ccecompTransfdispUnitLabel.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            //
            // rotateSpinCtrl
            // 
            this.rotateSpinCtrl = this.moveCompUI.rotateSpinCtrl;

            this.rotateSpinCtrl.Value = 0;
            this.rotateSpinCtrl.UnitType = DRARINIX.LorlaLio.UnitType.Angular;
            this.rotateSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees_DecimalDegrees;
            //
            // rotateLabel
            //
            this.rotateLabel = this.moveCompUI.rotateLabel;
            this.rotateLabel.Content = "Rotate about X by";
            //
            // drarinixSprcDirTranslateSpinCtrl
            // 
            this.drarinixSprcDirTranslateSpinCtrl = this.moveCompUI.inSpecTransSpinCtrl;
            this.drarinixUnitLabel1.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees_DecimalDegrees;
            //
            // drarinixSprcDirRotateSpinCtrl
            // 
            this.drarinixSprcDirRotateSpinCtrl = this.moveCompUI.inSpecRotSpinCtrl;
            this.drarinixSprcDirRotateSpinCtrl.Increment = 0.1;
            this.drarinixSprcDirRotateSpinCtrl.MaxValue = (double)System.Int32.MaxValue;
            this.drarinixSprcDirRotateSpinCtrl.MinValue = 0;
            this.drarinixSprcDirRotateSpinCtrl.Name = "drarinixSprcDirRotateSpinCtrl";
            this.drarinixSprcDirRotateSpinCtrl.TabIndex = 1;
            this.drarinixSprcDirRotateSpinCtrl.Value = 0;

            //
            // drarinixMoveCompDestinationCSysPickCtrl
            // 
            this.drarinixMoveCompDestinationCSysPickCtrl = this.moveCompUI.drarinixMoveCSysPickCtrl2;
            this.drarinixMoveCompDestinationCSysPickCtrl.ControlOption = CCECADControls.DRARINIXPickControl.CONTROL_OPTION.C_SYS;
            this.drarinixMoveCompDestinationCSysPickCtrl.Label_Text = "Destination C-Sys";

            this.drarinixMoveCompDestinationCSysPickCtrl.Tag = "Destination C-Sys";
            this.drarinixMoveCompDestinationCSysPickCtrl.Null_Text = "Select Destination C-Sys";
            this.drarinixMoveCompDestinationCSysPickCtrl.PickFilter = EnSuiteUIUtility.PICKFILTER.C_SYS;

            this.drarinixMoveCompDestinationCSysPickCtrl.FocusInfoEvent += new CCECADControls.DRARINIXPickControl.FocusInfoEventHandler(this.FocusInfoEvent);
            this.drarinixMoveCompDestinationCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickControl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            // 
            // ccecompmovecsysOKButton
            // 

            this.ccecompmovecsysOKButton = this.moveCompUI.ccecompmovecsysOKButton;
            this.ccecompmovecsysOKButton.Click += new System.Windows.RoutedEventHandler(this.ccecompmovecsysOKButton_Click);

            //
            // drarinixMoveCompSourceCSysPickCtrl
            // 
            this.drarinixMoveCompSourceCSysPickCtrl = this.moveCompUI.drarinixMoveCSysPickCtrl;
            this.drarinixMoveCompSourceCSysPickCtrl.ControlOption = CCECADControls.DRARINIXPickControl.CONTROL_OPTION.C_SYS;
            this.drarinixMoveCompSourceCSysPickCtrl.Label_Text = "Source C-Sys";
            this.drarinixMoveCompSourceCSysPickCtrl.Null_Text = "Select Source C-Sys";
            this.drarinixMoveCompSourceCSysPickCtrl.PickFilter = EnSuiteUIUtility.PICKFILTER.C_SYS;
            this.drarinixMoveCompSourceCSysPickCtrl.TabIndex = 1;
            this.drarinixMoveCompSourceCSysPickCtrl.Tag = "Source C_Sys";
            this.drarinixMoveCompSourceCSysPickCtrl.FocusInfoEvent += new CCECADControls.DRARINIXPickControl.FocusInfoEventHandler(this.FocusInfoEvent);
            this.drarinixMoveCompSourceCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickControl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);

            // 
            // ccecompmovecsyscompnameComboBox
            // 
            this.ccecompmovecsyscompnameComboBox = this.moveCompUI.ccecompmovecsyscompnameComboBox;
            this.ccecompmovecsyscompnameComboBox.Name = "ccecompmovecsyscompnameComboBox";
            this.ccecompmovecsyscompnameComboBox.TabIndex = 0;
            this.ccecompmovecsyscompnameComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ccecompmovecsyscompnameComboBox_ValueChanged);
            //
            // ccecompmovecsyscancelButton
            //

            this.ccecompmovecsyscancelButton = this.moveCompUI.ccecompmovecsysCancelButton;
            this.ccecompmovecsyscancelButton.Click += new System.Windows.RoutedEventHandler(this.ccecompmovecsyscancelButton_Click);

            //
            // ccecomptransfmovetypeComboBox
            // 
            this.ccecomptransfmovetypeComboBox = this.moveCompUI.ccecomptransfmovetypeComboBox;
            this.ccecomptransfmovetypeComboBox.TabIndex = 0;

            // 
            // drarinixAboutCSysPickCtrl
            // 
            this.drarinixAboutCSysPickCtrl = this.moveCompUI.drarinixAboutCSysPickCtrl;
            this.drarinixAboutCSysPickCtrl.ControlOption = CCECADControls.DRARINIXPickControl.CONTROL_OPTION.C_SYS;
            this.drarinixAboutCSysPickCtrl.Label_Text = "C-Sys";
            this.drarinixAboutCSysPickCtrl.Name = "drarinixAboutCSysPickCtrl";
            this.drarinixAboutCSysPickCtrl.NextFocusControl = this.ccecomptransfmovetypeComboBox;
            this.drarinixAboutCSysPickCtrl.Null_Text = "Select  C-Sys";
            this.drarinixAboutCSysPickCtrl.PickFilter = EnSuiteUIUtility.PICKFILTER.C_SYS;
            this.drarinixAboutCSysPickCtrl.TabIndex = 0;
            this.drarinixAboutCSysPickCtrl.Tag = "About C-Sys";
            this.drarinixAboutCSysPickCtrl.FocusInfoEvent += new CCECADControls.DRARINIXPickControl.FocusInfoEventHandler(this.FocusInfoEvent);
            this.drarinixAboutCSysPickCtrl.PickCtrlOnDataClearEvent +=
                new DRARINIXPickControl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            // 
            // ccecomptransfcompnameComboBox
            // 
            this.ccecomptransfcompnameComboBox = this.moveCompUI.ccecomptransfcompnameComboBox;
            this.ccecomptransfcompnameComboBox.TabIndex = 0;
            //
            // ccecomptransCancelButton
            //

            this.ccecomptransCancelButton = this.moveCompUI.ccecomptransCancelButton;
            this.ccecomptransCancelButton.Click += new System.Windows.RoutedEventHandler(this.ccecomptransCancelButton_Click);
            //
            // ccecomptransOKButton 
            //
            this.ccecomptransOKButton = this.moveCompUI.ccecomptransOKButton;
            this.ccecomptransOKButton.Click += new System.Windows.RoutedEventHandler(this.ccecomptransOKButton_Click);
            //
            // MoveCompSpecDirDirectionCtrl
            // 
            this.MoveCompSpecDirDirectionCtrl = this.moveCompUI.MoveCompSpecDirDirectionCtrl;
            this.MoveCompSpecDirDirectionCtrl.EditBoxText = "";
            this.MoveCompSpecDirDirectionCtrl.Name = "MoveCompSpecDirDirectionCtrl";
            this.MoveCompSpecDirDirectionCtrl.NextFocusControl = this.ccecompSpecDirmovetypeComboBox;
            this.MoveCompSpecDirDirectionCtrl.TabIndex = 101;
            this.MoveCompSpecDirDirectionCtrl.Tag = "X Direction";
            this.MoveCompSpecDirDirectionCtrl.X_Direction = "0";


            this.MoveCompSpecDirDirectionCtrl.FocusInfoEvent += new CCECADControls.DRARINIXDirectionControl.FocusInfoEventHandler(this.MoveCompSpecDirDirectionCtrl_FocusInfoEvent);
            this.MoveCompSpecDirDirectionCtrl.FlipEvent += new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_FlipEvent);
            this.MoveCompSpecDirDirectionCtrl.InfoValueChangedEvent += new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_InfoValueChangedEvent);
            this.MoveCompSpecDirDirectionCtrl.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionControl.DirectionCtrlDataCleared(this.MoveCompSpecDirDirectionCtrl_DirectionCtrlOnDataClearEvent);
            //
            // ccecompSpecDirmovetypeComboBox
            //
            this.ccecompSpecDirmovetypeComboBox = this.moveCompUI.ccecompSpecDirmovetypeComboBox;
            this.ccecompSpecDirmovetypeComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ccecompSpecDirmovetypeComboBox_ValueChanged);
            //
            // ccecompInSpecDircompnameComboBox
            // 
            this.ccecompInSpecDircompnameComboBox = this.moveCompUI.ccecompInSpeccompnameComboBox;
            this.ccecompInSpecDircompnameComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ccecompInSpecDircompnameComboBox_ValueChanged);

            // ccecompSpecDirCancelButton
            this.ccecompSpecDirCancelButton = this.moveCompUI.ccecompSpecDirCancelButton;
            this.ccecompSpecDirCancelButton.Click += new System.Windows.RoutedEventHandler(this.ccecompSpecDirCancelButton_Click);
            // 
            // ccecompSpecDirOKButton
            // 
            this.ccecompSpecDirOKButton = this.moveCompUI.ccecompSpecDirOKButton;
            this.ccecompSpecDirOKButton.Click += new System.Windows.RoutedEventHandler(this.ccecompSpecDirOKButton_Click);




            drarinixSprcDirTranslateSpinCtrl.UnitType = UnitType.Linear;
            drarinixSprcDirTranslateSpinCtrl.LinearUnits = LinearUnits.Inches_DecimalInches;

            drarinixSprcDirRotateSpinCtrl.UnitType = UnitType.Angular;
            drarinixSprcDirRotateSpinCtrl.AngularUnits = AngularUnits.Degrees_DecimalDegrees;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DRARINIXAssemTransformations";
            this.AutoSize = true;
            this.Width = 207;

            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
