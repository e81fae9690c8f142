namespace DRARINIX.TalviNix
{
    partial class FeatureUtilityUI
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.tab1headerlabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.clearZButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.clearXButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel7 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.fixZdirButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.fixXdirButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixLabel5 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // drarinixButtonFinish
            // 
            this.drarinixButtonFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.drarinixButtonFinish.Click += new System.EventHandler(this.drarinixButtonFinish_Click);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(458, 320);
            // 
            // drarinixTabControl1
            // 
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl1.Location = new System.Drawing.Point(74, 0);
            this.drarinixTabControl1.Size = new System.Drawing.Size(458, 320);
            this.drarinixTabControl1.TabPageMargins.ForceSerialization = true;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.drarinixTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.drarinixTabControl1_SelectedTabChanged);
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl2, 0);
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl1, 0);
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.drarinixLabel2);
            this.ultraTabPageControl1.Controls.Add(this.tab1headerlabel);
            this.ultraTabPageControl1.Controls.Add(this.drarinixGroupBox1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(458, 320);
            // 
            // drarinixLabel2
            // 
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixLabel2.Appearance = appearance3;
            this.drarinixLabel2.Location = new System.Drawing.Point(16, 88);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(379, 23);
            this.drarinixLabel2.TabIndex = 30;
            this.drarinixLabel2.Text = "The X and Z direction are not perpendicular";
            // 
            // tab1headerlabel
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.ForeColor = System.Drawing.Color.DimGray;
            appearance6.TextHAlignAsString = "Left";
            appearance6.TextVAlignAsString = "Middle";
            this.tab1headerlabel.Appearance = appearance6;
            this.tab1headerlabel.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tab1headerlabel.Location = new System.Drawing.Point(61, 15);
            this.tab1headerlabel.Name = "tab1headerlabel";
            this.tab1headerlabel.Size = new System.Drawing.Size(313, 45);
            this.tab1headerlabel.TabIndex = 28;
            this.tab1headerlabel.Text = "Bounding box";
            this.tab1headerlabel.UseAppStyling = false;
            // 
            // drarinixGroupBox1
            // 
            this.drarinixGroupBox1.Controls.Add(this.clearZButton);
            this.drarinixGroupBox1.Controls.Add(this.clearXButton);
            this.drarinixGroupBox1.Controls.Add(this.drarinixLabel4);
            this.drarinixGroupBox1.Controls.Add(this.drarinixLabel7);
            this.drarinixGroupBox1.Controls.Add(this.fixZdirButton);
            this.drarinixGroupBox1.Controls.Add(this.fixXdirButton);
            this.drarinixGroupBox1.Controls.Add(this.drarinixLabel5);
            this.drarinixGroupBox1.Controls.Add(this.drarinixLabel3);
            appearance9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance9;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(16, 124);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(431, 171);
            this.drarinixGroupBox1.TabIndex = 29;
            this.drarinixGroupBox1.Text = "Choose one of the following options";
            // 
            // clearZButton
            // 
            this.clearZButton.Location = new System.Drawing.Point(362, 133);
            this.clearZButton.Name = "clearZButton";
            this.clearZButton.Size = new System.Drawing.Size(51, 23);
            this.clearZButton.TabIndex = 40;
            this.clearZButton.Text = "Clear Z";
            this.clearZButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // clearXButton
            // 
            this.clearXButton.Location = new System.Drawing.Point(362, 106);
            this.clearXButton.Name = "clearXButton";
            this.clearXButton.Size = new System.Drawing.Size(52, 23);
            this.clearXButton.TabIndex = 39;
            this.clearXButton.Text = "Clear X";
            this.clearXButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // drarinixLabel4
            // 
            appearance12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixLabel4.Appearance = appearance12;
            this.drarinixLabel4.Location = new System.Drawing.Point(14, 135);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Size = new System.Drawing.Size(211, 19);
            this.drarinixLabel4.TabIndex = 38;
            this.drarinixLabel4.Text = "Clear Z direction and retain X direction";
            // 
            // drarinixLabel7
            // 
            appearance24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixLabel7.Appearance = appearance24;
            this.drarinixLabel7.Location = new System.Drawing.Point(14, 108);
            this.drarinixLabel7.Name = "drarinixLabel7";
            this.drarinixLabel7.Size = new System.Drawing.Size(211, 19);
            this.drarinixLabel7.TabIndex = 37;
            this.drarinixLabel7.Text = "Clear X direction and retain Z direction";
            // 
            // fixZdirButton
            // 
            this.fixZdirButton.Location = new System.Drawing.Point(362, 54);
            this.fixZdirButton.Name = "fixZdirButton";
            this.fixZdirButton.Size = new System.Drawing.Size(51, 23);
            this.fixZdirButton.TabIndex = 35;
            this.fixZdirButton.Text = "Fix Z";
            this.fixZdirButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // fixXdirButton
            // 
            this.fixXdirButton.Location = new System.Drawing.Point(362, 27);
            this.fixXdirButton.Name = "fixXdirButton";
            this.fixXdirButton.Size = new System.Drawing.Size(51, 23);
            this.fixXdirButton.TabIndex = 34;
            this.fixXdirButton.Text = "Fix X";
            this.fixXdirButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // drarinixLabel5
            // 
            appearance25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixLabel5.Appearance = appearance25;
            this.drarinixLabel5.Location = new System.Drawing.Point(14, 56);
            this.drarinixLabel5.Name = "drarinixLabel5";
            this.drarinixLabel5.Size = new System.Drawing.Size(211, 19);
            this.drarinixLabel5.TabIndex = 32;
            this.drarinixLabel5.Text = "Fix the Z direction and modify X direction";
            // 
            // drarinixLabel3
            // 
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixLabel3.Appearance = appearance1;
            this.drarinixLabel3.Location = new System.Drawing.Point(14, 29);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Size = new System.Drawing.Size(211, 19);
            this.drarinixLabel3.TabIndex = 31;
            this.drarinixLabel3.Text = "Fix the X direction and modify Z direction";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(458, 320);
            // 
            // FeatureUtilityUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(534, 373);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FeatureUtilityUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FeatureUtilityUI";
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private DRARINIX.LorlaLio.DRARINIXLabel tab1headerlabel;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox1;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel5;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel3;
        private DRARINIX.LorlaLio.DRARINIXButton fixZdirButton;
        private DRARINIX.LorlaLio.DRARINIXButton fixXdirButton;
        private DRARINIX.LorlaLio.DRARINIXButton clearZButton;
        private DRARINIX.LorlaLio.DRARINIXButton clearXButton;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel4;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel7;

        public enum UserSelectedOption
        {
            FixX,
            FixZ,
            ClearX,
            ClearZ,
            ClearAll,
            None
        }
    }
}
