using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.LorlaLio;

namespace DRARINIX.TalviNix
{
	partial class WPFBoundingBox
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Integration.ElementHost elementHost1;
		private WPFBoundingBoxUC boundingboxCtrl;
		private DRARINIX.LorlaLio.WPFGroupBox CSysGBox;
		private DRARINIX.LorlaLio.WPFSliderControl BBoxSelSliderCtrl;
        private DRARINIX.LorlaLio.WPFComboBox CSysComboBox;
        
		private DRARINIX.LorlaLio.WPFGroupBox BBoxSpecTransGBox;
		private DRARINIX.LorlaLio.WPFSliderControl BBoxSpecSliderCtrl;
		private DRARINIX.LorlaLio.WPFGroupBox BBoxSelComponentGBox;
		private DRARINIX.LorlaLio.WPFComboBox BBoxSelComponentCBox;

		private DRARINIX.LorlaLio.WPFGroupBox BBoxSpecComponentGBox;
		private TalviNix.CCECADControls.DRARINIXDirectionControl BBoxSpecDirDirectionCtrl1;
		private DRARINIXPickControl drarinixBoundingBoxSelCSysEntityPickCtrl;
		private TalviNix.CCECADControls.DRARINIXDirectionControl BBoxSpecDirDirectionCtrl2;
		private DRARINIXPickControl drarinixBBoxSpecifiedDirEntityPickCtrl;
        private WPFGroupBox drarinixGroupBox2;
        private WPFLabel ultraLabel1;
        private WPFEditBox BBoxVolabtCsysEditBox;
        private WPFLabel ultraLabel2;
        private WPFEditBox partVolabtCsysEditBox;
        private WPFGroupBox drarinixGroupBox3;
        private WPFEditBox partVolabtDirEditBox;
        private WPFEditBox BBoxVolabtDirEditBox;
        private WPFGroupBox BBoxSelTransperancyGBox;
        private WPFComboBox BBoxSpecComponentCBox;
        private System.Windows.Controls.TabControl tabControl;


	#region Feature Implementation

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIX.TalviNix.WPFBoundingBox));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.boundingboxCtrl = new WPFBoundingBoxUC();


			this.myDialog.ClientArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// myDialog
			// 
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.myDialog.ClientArea.Controls.Add(this.elementHost1);
			this.myDialog.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.myDialog.Location = new Point(0, 0);
			this.myDialog.Name = "myDialog";
			this.myDialog.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Location = new Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.MinimumSize = new System.Drawing.Size(203, 0);
            this.elementHost1.Child = this.boundingboxCtrl;
            this.tabControl = new System.Windows.Controls.TabControl();
            this.tabControl = this.boundingboxCtrl.tabctrl;
            this.tabControl.SelectedIndex = 1;
            this.tabControl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(Tabctrl_SelectionChanged);
			// 
			// WPFBoundingBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.Name = "WPFBoundingBox";
			this.myDialog.ClientArea.ResumeLayout(false);
			this.myDialog.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

        #endregion

  	}
}
