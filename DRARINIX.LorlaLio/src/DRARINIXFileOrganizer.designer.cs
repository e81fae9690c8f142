using Infragistics.Win.Misc;

namespace DRARINIX.LorlaLio
{
    partial class DRARINIXFileOrganizer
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
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.drarinixGroupBox1 = new DRARINIXGroupBox();
            this.DRARINIXMappedFolderBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // drarinixGroupBox1
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            this.drarinixGroupBox1.Appearance = appearance13;
            this.drarinixGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.drarinixGroupBox1.ContentAreaAppearance.BackColor = System.Drawing.Color.White;
            this.drarinixGroupBox1.Controls.Add(this.DRARINIXMappedFolderBtn);
            this.drarinixGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            appearance15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance15;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(210, 37);
            this.drarinixGroupBox1.TabIndex = 0;
            this.drarinixGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // DRARINIXMappedFolderBtn
            // 
            this.DRARINIXMappedFolderBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance16.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance16.BorderColor = System.Drawing.Color.Gray;
            appearance16.BorderColor2 = System.Drawing.Color.Gray;
            appearance16.FontData.Name = "Segoe UI";
            this.DRARINIXMappedFolderBtn.Appearance = appearance16;
            this.DRARINIXMappedFolderBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.DRARINIXMappedFolderBtn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            this.DRARINIXMappedFolderBtn.HotTrackAppearance = appearance17;
            this.DRARINIXMappedFolderBtn.Location = new System.Drawing.Point(2, 4);
            this.DRARINIXMappedFolderBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DRARINIXMappedFolderBtn.Name = "DRARINIXMappedFolderBtn";
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
            this.DRARINIXMappedFolderBtn.PressedAppearance = appearance18;
            this.DRARINIXMappedFolderBtn.ShowFocusRect = false;
            this.DRARINIXMappedFolderBtn.ShowOutline = false;
            this.DRARINIXMappedFolderBtn.Size = new System.Drawing.Size(130, 29);
            this.DRARINIXMappedFolderBtn.TabIndex = 5;
            this.DRARINIXMappedFolderBtn.Text = "New Mapped Folder";
            this.DRARINIXMappedFolderBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.DRARINIXMappedFolderBtn.Click += new System.EventHandler(this.DRARINIXMappedFolderBtn_Click);
            // 
            // DRARINIXFileOrganizer
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.drarinixGroupBox1);
            this.Name = "DRARINIXFileOrganizer";
            this.Size = new System.Drawing.Size(210, 400);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DRARINIXFileOrganizer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DRARINIXFileOrganizer_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Infragistics.Win.IGControls.IGContextMenu contextMenu1;
        private DRARINIXGroupBox drarinixGroupBox1;
        private DRARINIXButton DRARINIXMappedFolderBtn;
    }
}
