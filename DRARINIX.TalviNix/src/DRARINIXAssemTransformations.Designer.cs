using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.CCECADControls;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXAssemTransformations
    {
        /// <summary>
        /// The move-component panel: a header, then three tabs (between two C-Sys, about a C-Sys,
        /// in a specified direction), each with its component combo, pickers, move type and
        /// OK/Cancel buttons. The tab keys are the ones drarinixTabControl1_ActiveTabChanged reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MoveCompHeaderLabel = new DRARINIXLabel();
            this.headerCancelButton = new DRARINIXButton();
            this.drarinixTabControl1 = new DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.drarinixBetweenCSysBGPanel = new DRARINIXPanel();
            this.insertToGroupBox = new DRARINIXGroupBox();
            this.ccecompmovecsyscompnameComboBox = new DRARINIXComboBox();
            this.drarinixMoveCompSourceCSysPickCtrl = new DRARINIXPickCtrl();
            this.drarinixMoveCompDestinationCSysPickCtrl = new DRARINIXPickCtrl();
            this.ccecompmovecsysOKButton = new DRARINIXButton();
            this.ccecompmovecsyscancelButton = new DRARINIXButton();
            this.drarinixAboutCSysBGPanel = new DRARINIXPanel();
            this.drarinixAboutSysLabel = new DRARINIXLabel();
            this.drarinixButton1 = new DRARINIXButton();
            this.drarinixGroupBox2 = new DRARINIXGroupBox();
            this.ccecomptransfcompnameComboBox = new DRARINIXComboBox();
            this.drarinixAboutCSysPickCtrl = new DRARINIXPickCtrl();
            this.MoveCompMoveTypeGroupBox = new DRARINIXGroupBox();
            this.ccecomptransfmovetypeComboBox = new DRARINIXComboBox();
            this.moveTypeTabCtrl = new DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.ultraTabPageControl5 = new UltraTabPageControl();
            this.ccecomptransfdispXEditBox = new DRARINIXEditBox();
            this.ccecomptransfdispYEditBox = new DRARINIXEditBox();
            this.ccecomptransfdispZEditBox = new DRARINIXEditBox();
            this.ccecompTransfdispUnitLabel = new DRARINIXUnitLabel();
            this.rotateLabel = new DRARINIXLabel();
            this.rotateSpinCtrl = new DRARINIXNumericSpinControl();
            this.ccecomptransOKButton = new DRARINIXButton();
            this.ccecomptransCancelButton = new DRARINIXButton();
            this.drarinixSpecDirBGPanel = new DRARINIXPanel();
            this.drarinixSpecDirLabel = new DRARINIXLabel();
            this.drarinixButton2 = new DRARINIXButton();
            this.drarinixGroupBox1 = new DRARINIXGroupBox();
            this.ccecompInSpecDircompnameComboBox = new DRARINIXComboBox();
            this.MoveCompSpecDirDirectionCtrl = new DRARINIXDirectionCtrl();
            this.MoveCompSpecDirMoveTypeGroupBox = new DRARINIXGroupBox();
            this.ccecompSpecDirmovetypeComboBox = new DRARINIXComboBox();
            this.drarinixTabControl2 = new DRARINIXTabControl();
            this.ultraTabSharedControlsPage3 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl6 = new UltraTabPageControl();
            this.ultraTabPageControl7 = new UltraTabPageControl();
            this.ultraTabPageControl8 = new UltraTabPageControl();
            this.drarinixSprcDirTranslateSpinCtrl = new DRARINIXNumericSpinControl();
            this.drarinixUnitLabel1 = new DRARINIXUnitLabel();
            this.drarinixSprcDirRotateSpinCtrl = new DRARINIXNumericSpinControl();
            this.ccecompSpecDirOKButton = new DRARINIXButton();
            this.ccecompSpecDirCancelButton = new DRARINIXButton();
            UltraTab tabBetweenCSys = new UltraTab();
            UltraTab tabAboutCSys = new UltraTab();
            UltraTab tabSpecDir = new UltraTab();
            UltraTab tabTranslate = new UltraTab();
            UltraTab tabRotate = new UltraTab();
            UltraTab tabSpecDirTranslate = new UltraTab();
            UltraTab tabSpecDirRotate = new UltraTab();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // MoveCompHeaderLabel, headerCancelButton
            // 
            this.MoveCompHeaderLabel.Dock = DockStyle.Top;
            this.MoveCompHeaderLabel.Name = "MoveCompHeaderLabel";
            this.MoveCompHeaderLabel.Size = new Size(207, 20);
            this.MoveCompHeaderLabel.Text = "About co-ordinate system";
            this.headerCancelButton.Name = "headerCancelButton";
            this.headerCancelButton.Size = new Size(19, 19);
            this.headerCancelButton.Location = new Point(186, 0);
            this.headerCancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.headerCancelButton.Click += new System.EventHandler(this.ccecomptransCancelButton_Click);
            this.MoveCompHeaderLabel.Controls.Add(this.headerCancelButton);
            // 
            // Between two C-Sys: component, source and destination C-Sys, OK/Cancel
            // 
            this.ccecompmovecsyscompnameComboBox.Dock = DockStyle.Top;
            this.ccecompmovecsyscompnameComboBox.Name = "ccecompmovecsyscompnameComboBox";
            this.ccecompmovecsyscompnameComboBox.DropDownStyle = DropDownStyle.DropDownList;
            this.ccecompmovecsyscompnameComboBox.ValueChanged += new System.EventHandler(this.ccecompmovecsyscompnameComboBox_ValueChanged);
            this.insertToGroupBox.Dock = DockStyle.Top;
            this.insertToGroupBox.Name = "insertToGroupBox";
            this.insertToGroupBox.Text = "Component";
            this.insertToGroupBox.Size = new Size(207, 45);
            this.insertToGroupBox.Controls.Add(this.ccecompmovecsyscompnameComboBox);
            // The C-Sys fields keep their own height: docked, an auto-sized pick control is as high as
            // its content, which fills it (0 under Mono), and its box could not be clicked to pick a C-Sys.
            this.drarinixMoveCompSourceCSysPickCtrl.Dock = DockStyle.Top;
            this.drarinixMoveCompSourceCSysPickCtrl.AutoSize = false;
            this.drarinixMoveCompSourceCSysPickCtrl.Name = "drarinixMoveCompSourceCSysPickCtrl";
            this.drarinixMoveCompSourceCSysPickCtrl.ControlOption = DRARINIXPickCtrl.CONTROL_OPTION.C_SYS;
            this.drarinixMoveCompSourceCSysPickCtrl.Tag = "Source C_Sys";
            this.drarinixMoveCompSourceCSysPickCtrl.Label_Text = "Source C-Sys";
            this.drarinixMoveCompSourceCSysPickCtrl.Null_Text = "Select Source C-Sys";
            this.drarinixMoveCompSourceCSysPickCtrl.FocusInfoEvent += new DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            this.drarinixMoveCompSourceCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickCtrl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            this.drarinixMoveCompDestinationCSysPickCtrl.Dock = DockStyle.Top;
            this.drarinixMoveCompDestinationCSysPickCtrl.AutoSize = false;
            this.drarinixMoveCompDestinationCSysPickCtrl.Name = "drarinixMoveCompDestinationCSysPickCtrl";
            this.drarinixMoveCompDestinationCSysPickCtrl.ControlOption = DRARINIXPickCtrl.CONTROL_OPTION.C_SYS;
            this.drarinixMoveCompDestinationCSysPickCtrl.Tag = "Destination C-Sys";
            this.drarinixMoveCompDestinationCSysPickCtrl.Label_Text = "Destination C-Sys";
            this.drarinixMoveCompDestinationCSysPickCtrl.Null_Text = "Select Destination C-Sys";
            this.drarinixMoveCompDestinationCSysPickCtrl.FocusInfoEvent += new DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            this.drarinixMoveCompDestinationCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickCtrl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            SetOkCancel(this.ccecompmovecsysOKButton, "ccecompmovecsysOKButton", this.ccecompmovecsysOKButton_Click,
                this.ccecompmovecsyscancelButton, "ccecompmovecsyscancelButton", this.ccecompmovecsyscancelButton_Click);
            FillPanel(this.drarinixBetweenCSysBGPanel, "drarinixBetweenCSysBGPanel", this.insertToGroupBox,
                this.drarinixMoveCompSourceCSysPickCtrl, this.drarinixMoveCompDestinationCSysPickCtrl,
                ButtonRow(this.ccecompmovecsysOKButton, this.ccecompmovecsyscancelButton));
            this.ultraTabPageControl1.Controls.Add(this.drarinixBetweenCSysBGPanel);
            // 
            // About a C-Sys: component, C-Sys, move type (translate by X/Y/Z or rotate by an angle)
            // 
            this.drarinixAboutSysLabel.Dock = DockStyle.Top;
            this.drarinixAboutSysLabel.Name = "drarinixAboutSysLabel";
            this.drarinixAboutSysLabel.Text = "About co-ordinate system";
            this.drarinixButton1.Name = "drarinixButton1";
            this.drarinixButton1.Visible = false;
            this.ccecomptransfcompnameComboBox.Dock = DockStyle.Top;
            this.ccecomptransfcompnameComboBox.Name = "ccecomptransfcompnameComboBox";
            this.ccecomptransfcompnameComboBox.DropDownStyle = DropDownStyle.DropDownList;
            this.drarinixGroupBox2.Dock = DockStyle.Top;
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Text = "Component";
            this.drarinixGroupBox2.Size = new Size(207, 45);
            this.drarinixGroupBox2.Controls.Add(this.ccecomptransfcompnameComboBox);
            this.drarinixAboutCSysPickCtrl.Dock = DockStyle.Top;
            this.drarinixAboutCSysPickCtrl.AutoSize = false;
            this.drarinixAboutCSysPickCtrl.Name = "drarinixAboutCSysPickCtrl";
            this.drarinixAboutCSysPickCtrl.ControlOption = DRARINIXPickCtrl.CONTROL_OPTION.C_SYS;
            this.drarinixAboutCSysPickCtrl.Tag = "About C-Sys";
            this.drarinixAboutCSysPickCtrl.Label_Text = "C-Sys";
            this.drarinixAboutCSysPickCtrl.Null_Text = "Select  C-Sys";
            this.drarinixAboutCSysPickCtrl.FocusInfoEvent += new DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            this.drarinixAboutCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickCtrl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            this.ccecomptransfmovetypeComboBox.Dock = DockStyle.Top;
            this.ccecomptransfmovetypeComboBox.Name = "ccecomptransfmovetypeComboBox";
            this.ccecomptransfmovetypeComboBox.DropDownStyle = DropDownStyle.DropDownList;
            this.ccecomptransfmovetypeComboBox.Items.Add("Translate");
            this.ccecomptransfmovetypeComboBox.Items.Add("Rotate about X");
            this.ccecomptransfmovetypeComboBox.Items.Add("Rotate about Y");
            this.ccecomptransfmovetypeComboBox.Items.Add("Rotate about Z");
            this.ccecomptransfdispXEditBox.Name = "ccecomptransfdispXEditBox";
            this.ccecomptransfdispYEditBox.Name = "ccecomptransfdispYEditBox";
            this.ccecomptransfdispZEditBox.Name = "ccecomptransfdispZEditBox";
            this.ccecompTransfdispUnitLabel.Name = "ccecompTransfdispUnitLabel";
            this.ccecompTransfdispUnitLabel.UnitType = UnitType.Linear;
            FlowRow(this.ultraTabPageControl4, this.ccecomptransfdispXEditBox, this.ccecomptransfdispYEditBox,
                this.ccecomptransfdispZEditBox, this.ccecompTransfdispUnitLabel);
            this.rotateLabel.Name = "rotateLabel";
            this.rotateLabel.Text = "Rotate about X by";
            this.rotateLabel.Size = new Size(100, 20);
            this.rotateSpinCtrl.Name = "rotateSpinCtrl";
            this.rotateSpinCtrl.UnitType = UnitType.Angular;
            FlowRow(this.ultraTabPageControl5, this.rotateLabel, this.rotateSpinCtrl);
            AddTabs(this.moveTypeTabCtrl, "moveTypeTabCtrl", this.ultraTabSharedControlsPage2,
                tabTranslate, "Translate", this.ultraTabPageControl4, tabRotate, "Rotate", this.ultraTabPageControl5);
            this.moveTypeTabCtrl.Size = new Size(207, 30);
            this.moveTypeTabCtrl.Style = UltraTabControlStyle.Wizard;
            this.MoveCompMoveTypeGroupBox.Dock = DockStyle.Top;
            this.MoveCompMoveTypeGroupBox.Name = "MoveCompMoveTypeGroupBox";
            this.MoveCompMoveTypeGroupBox.Text = "Move type";
            this.MoveCompMoveTypeGroupBox.Size = new Size(207, 75);
            this.MoveCompMoveTypeGroupBox.Controls.Add(this.moveTypeTabCtrl);
            this.MoveCompMoveTypeGroupBox.Controls.Add(this.ccecomptransfmovetypeComboBox);
            SetOkCancel(this.ccecomptransOKButton, "ccecomptransOKButton", this.ccecomptransOKButton_Click,
                this.ccecomptransCancelButton, "ccecomptransCancelButton", this.ccecomptransCancelButton_Click);
            FillPanel(this.drarinixAboutCSysBGPanel, "drarinixAboutCSysBGPanel", this.drarinixGroupBox2,
                this.drarinixAboutCSysPickCtrl, this.MoveCompMoveTypeGroupBox,
                ButtonRow(this.ccecomptransOKButton, this.ccecomptransCancelButton));
            this.ultraTabPageControl2.Controls.Add(this.drarinixAboutCSysBGPanel);
            // 
            // In a specified direction: component, direction, translate or rotate by a value
            // 
            this.drarinixSpecDirLabel.Name = "drarinixSpecDirLabel";
            this.drarinixSpecDirLabel.Text = "In Specified Direction";
            this.drarinixButton2.Name = "drarinixButton2";
            this.drarinixButton2.Visible = false;
            this.ccecompInSpecDircompnameComboBox.Dock = DockStyle.Top;
            this.ccecompInSpecDircompnameComboBox.Name = "ccecompInSpecDircompnameComboBox";
            this.ccecompInSpecDircompnameComboBox.DropDownStyle = DropDownStyle.DropDownList;
            this.ccecompInSpecDircompnameComboBox.ValueChanged += new System.EventHandler(this.ccecompInSpecDircompnameComboBox_ValueChanged);
            this.drarinixGroupBox1.Dock = DockStyle.Top;
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Text = "Component";
            this.drarinixGroupBox1.Size = new Size(207, 45);
            this.drarinixGroupBox1.Controls.Add(this.ccecompInSpecDircompnameComboBox);
            this.MoveCompSpecDirDirectionCtrl.Dock = DockStyle.Top;
            this.MoveCompSpecDirDirectionCtrl.AutoSize = false;
            this.MoveCompSpecDirDirectionCtrl.Name = "MoveCompSpecDirDirectionCtrl";
            this.MoveCompSpecDirDirectionCtrl.Tag = "X Direction";
            this.MoveCompSpecDirDirectionCtrl.Label_Text = "Direction";
            this.MoveCompSpecDirDirectionCtrl.FocusInfoEvent += new DRARINIXDirectionCtrl.FocusInfoEventHandler(this.MoveCompSpecDirDirectionCtrl_FocusInfoEvent);
            this.MoveCompSpecDirDirectionCtrl.FlipEvent += new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_FlipEvent);
            this.MoveCompSpecDirDirectionCtrl.InfoValueChangedEvent += new System.EventHandler(this.MoveCompSpecDirDirectionCtrl_InfoValueChangedEvent);
            this.MoveCompSpecDirDirectionCtrl.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.MoveCompSpecDirDirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.ccecompSpecDirmovetypeComboBox.Dock = DockStyle.Top;
            this.ccecompSpecDirmovetypeComboBox.Name = "ccecompSpecDirmovetypeComboBox";
            this.ccecompSpecDirmovetypeComboBox.DropDownStyle = DropDownStyle.DropDownList;
            this.ccecompSpecDirmovetypeComboBox.Items.Add("Translate");
            this.ccecompSpecDirmovetypeComboBox.Items.Add("Rotate");
            this.ccecompSpecDirmovetypeComboBox.ValueChanged += new System.EventHandler(this.ccecompSpecDirmovetypeComboBox_ValueChanged);
            this.drarinixSprcDirTranslateSpinCtrl.Name = "drarinixSprcDirTranslateSpinCtrl";
            this.drarinixSprcDirTranslateSpinCtrl.UnitType = UnitType.Linear;
            this.drarinixUnitLabel1.Name = "drarinixUnitLabel1";
            FlowRow(this.ultraTabPageControl7, this.drarinixSprcDirTranslateSpinCtrl, this.drarinixUnitLabel1);
            this.drarinixSprcDirRotateSpinCtrl.Name = "drarinixSprcDirRotateSpinCtrl";
            this.drarinixSprcDirRotateSpinCtrl.UnitType = UnitType.Angular;
            FlowRow(this.ultraTabPageControl8, this.drarinixSprcDirRotateSpinCtrl);
            AddTabs(this.drarinixTabControl2, "drarinixTabControl2", this.ultraTabSharedControlsPage3,
                tabSpecDirTranslate, "Translate", this.ultraTabPageControl7, tabSpecDirRotate, "Rotate", this.ultraTabPageControl8);
            this.drarinixTabControl2.Size = new Size(207, 30);
            this.drarinixTabControl2.Style = UltraTabControlStyle.Wizard;
            this.MoveCompSpecDirMoveTypeGroupBox.Dock = DockStyle.Top;
            this.MoveCompSpecDirMoveTypeGroupBox.Name = "MoveCompSpecDirMoveTypeGroupBox";
            this.MoveCompSpecDirMoveTypeGroupBox.Text = "Move type";
            this.MoveCompSpecDirMoveTypeGroupBox.Size = new Size(207, 75);
            this.MoveCompSpecDirMoveTypeGroupBox.Controls.Add(this.drarinixTabControl2);
            this.MoveCompSpecDirMoveTypeGroupBox.Controls.Add(this.ccecompSpecDirmovetypeComboBox);
            SetOkCancel(this.ccecompSpecDirOKButton, "ccecompSpecDirOKButton", this.ccecompSpecDirOKButton_Click,
                this.ccecompSpecDirCancelButton, "ccecompSpecDirCancelButton", this.ccecompSpecDirCancelButton_Click);
            FillPanel(this.drarinixSpecDirBGPanel, "drarinixSpecDirBGPanel", this.drarinixGroupBox1,
                this.MoveCompSpecDirDirectionCtrl, this.MoveCompSpecDirMoveTypeGroupBox,
                ButtonRow(this.ccecompSpecDirOKButton, this.ccecompSpecDirCancelButton));
            this.ultraTabPageControl6.Controls.Add(this.drarinixSpecDirBGPanel);
            // 
            // drarinixTabControl1: the three ways of moving
            // 
            AddTabs(this.drarinixTabControl1, "drarinixTabControl1", this.ultraTabSharedControlsPage1,
                tabBetweenCSys, "Move component about C-Sys", this.ultraTabPageControl1,
                tabAboutCSys, "Displace/Rotate the component", this.ultraTabPageControl2);
            tabSpecDir.Key = "Move component in Specified Dir";
            tabSpecDir.Text = "In Specified Direction";
            tabSpecDir.TabPage = this.ultraTabPageControl6;
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl6);
            this.drarinixTabControl1.Tabs.Add(tabSpecDir);
            this.drarinixTabControl1.Dock = DockStyle.Fill;
            this.drarinixTabControl1.Size = new Size(207, 260);
            this.drarinixTabControl1.ActiveTabChanged += new ActiveTabChangedEventHandler(this.drarinixTabControl1_ActiveTabChanged);
            // 
            // myDialog
            // 
            this.myDialog.ClientArea.Controls.Add(this.drarinixTabControl1);
            this.myDialog.ClientArea.Controls.Add(this.MoveCompHeaderLabel);
            this.myDialog.Size = new Size(207, 290);
            this.Ok.Visible = false;
            this.Cancel.Visible = false;
            this.helpButton.Visible = false;
            // 
            // DRARINIXAssemTransformations
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Name = "DRARINIXAssemTransformations";
            this.Size = new Size(207, 290);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static void SetOkCancel(DRARINIXButton ok, string okName, System.EventHandler okClick,
            DRARINIXButton cancel, string cancelName, System.EventHandler cancelClick)
        {
            ok.Name = okName;
            ok.Text = "OK";
            ok.Size = new Size(75, 23);
            ok.Click += okClick;
            cancel.Name = cancelName;
            cancel.Text = "Cancel";
            cancel.Size = new Size(75, 23);
            cancel.Click += cancelClick;
        }

        private static Control ButtonRow(params Control[] buttons)
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Top;
            row.FlowDirection = FlowDirection.RightToLeft;
            row.Size = new Size(207, 30);
            for (int i = buttons.Length - 1; i >= 0; i--)
                row.Controls.Add(buttons[i]);
            return row;
        }

        /// <summary>Stacks the controls top to bottom in the panel (docked controls are laid out last added first).</summary>
        private static void FillPanel(DRARINIXPanel panel, string name, params Control[] controls)
        {
            panel.Name = name;
            panel.Dock = DockStyle.Fill;
            for (int i = controls.Length - 1; i >= 0; i--)
                panel.ClientArea.Controls.Add(controls[i]);
        }

        private static void FlowRow(UltraTabPageControl page, params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.Dock = DockStyle.Fill;
            foreach (Control control in controls)
            {
                if (control is DRARINIXEditBox)
                    control.Size = new Size(45, 20);
                else if (control is DRARINIXNumericSpinControl)
                {
                    // Auto-sized in a flow row, a spin control is as wide as its docked content: none under Mono.
                    control.AutoSize = false;
                    control.Size = new Size(90, 21);
                }
                row.Controls.Add(control);
            }
            page.Controls.Add(row);
        }

        private static void AddTabs(DRARINIXTabControl tabControl, string name, UltraTabSharedControlsPage sharedPage,
            UltraTab first, string firstKey, UltraTabPageControl firstPage, UltraTab second, string secondKey, UltraTabPageControl secondPage)
        {
            tabControl.Name = name;
            tabControl.Dock = DockStyle.Top;
            tabControl.Controls.Add(sharedPage);
            tabControl.SharedControlsPage = sharedPage;
            first.Key = firstKey;
            first.Text = firstKey;
            first.TabPage = firstPage;
            second.Key = secondKey;
            second.Text = secondKey;
            second.TabPage = secondPage;
            tabControl.Controls.Add(firstPage);
            tabControl.Controls.Add(secondPage);
            tabControl.Tabs.AddRange(new UltraTab[] { first, second });
        }
    }
}
