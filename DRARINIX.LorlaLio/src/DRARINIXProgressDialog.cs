/*
 * Shows a small fixed tool window with a status label above a progress bar, driven through the
 * ICCEProgressDialog calls. CustomizeStatusMessage updates the label and moves the bar only when
 * the whole-number percentage changes, and ProcessCompleted closes the form. When either control
 * changes, that control repaints at once and WM_PAINT is passed with the form handle to
 * DRARINIXUtilities.FilterMessage; Refresh does the same after the base repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// This class implenents a CDC process progress dialog
    /// </summary>
    public class DRARINIXProgressDialog : Form, ICCEProgressDialog
    {
        #region Member Variables

        private const int WM_PAINT = 0x000F;

        private System.ComponentModel.IContainer components = null;

        private DRARINIXProgressBar ultraProgressBar1;
        private DRARINIXLabel statusLabel;
        
        #endregion

        #region Constructors

        public DRARINIXProgressDialog()
        {
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            Activate();

            // Both handlers are attached only after InitializeComponent, because that is where the
            // label and bar are created.
            ultraProgressBar1.ValueChanged += new EventHandler(ValueChanged);
            statusLabel.TextChanged += new EventHandler(ValueChanged);
        }

        #endregion

        #region Public Member Functions

        public void CustomizeStatusMessage(string status_message, int current_entity, int total_entity)
        {
            // An empty message keeps the previous text, and identical text is skipped so that
            // TextChanged does not fire a needless repaint.
            if (status_message != string.Empty && status_message != statusLabel.Text)
            {
                statusLabel.Text = status_message;
            }

            // A zero total returns before the percentage division and never sets Maximum to 0,
            // though the label may already have been updated.
            if (total_entity == 0)
            {
                return;
            }

            if (ultraProgressBar1.Maximum != total_entity)
            {
                ultraProgressBar1.Maximum = total_entity;
            }
            // A current count above the total leaves the bar where it is.
            if (current_entity <= total_entity)
            {
                
                double previous_completed_percentage = (double)(ultraProgressBar1.Value * 100) / (double)total_entity;
                double completed_percentage = (double)(current_entity * 100) / (double)total_entity;

                // With a total of 200 and the bar at 3 (1.5%), a current of 4 (2%) moves the bar.
                // With the bar at 4, a current of 5 (2.5%) truncates to 2 as well, so the bar is
                // not changed.
                if ((int)previous_completed_percentage != (int)completed_percentage )
                {
                    ultraProgressBar1.Value = current_entity;
                }
            }
        }

        public void CustomizeVerboseMessage(string verbose_message)
        {
        }

        public void ProcessCompleted()
        {
            this.Close();
        }

        #endregion

        private void ValueChanged(object sender, EventArgs e)
        {
            (sender as Control).Refresh();

            //Let's do a filter here.
            int[] NoTakenWindowMessage = { WM_PAINT };
            DRARINIXUtilities.FilterMessage(this.Handle, NoTakenWindowMessage);
        }

        public override void Refresh()
        {
            base.Refresh ();

            //Let's do a filter here.
            int[] NoTakenWindowMessage = { WM_PAINT };
            DRARINIXUtilities.FilterMessage(this.Handle, NoTakenWindowMessage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }

            Icon = null;
            statusLabel = null;
            ultraProgressBar1 = null;

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXProgressDialog));
			this.statusLabel = new LorlaLio.DRARINIXLabel();
			this.ultraProgressBar1 = new LorlaLio.DRARINIXProgressBar();
			this.SuspendLayout();
			// 
			// statusLabel
			// 
			appearance7.TextHAlignAsString = "Left";
			appearance7.TextVAlignAsString = "Middle";
			this.statusLabel.Appearance = appearance7;
			this.statusLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusLabel.Location = new System.Drawing.Point(9, 0);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(303, 32);
			this.statusLabel.TabIndex = 9;
			// 
			// ultraProgressBar1
			// 
			appearance8.FontData.Name = "Arial";
			this.ultraProgressBar1.Appearance = appearance8;
			this.ultraProgressBar1.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
			this.ultraProgressBar1.Location = new System.Drawing.Point(9, 32);
			this.ultraProgressBar1.Name = "ultraProgressBar1";
			this.ultraProgressBar1.Size = new System.Drawing.Size(303, 27);
			this.ultraProgressBar1.Step = 1;
			this.ultraProgressBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
			this.ultraProgressBar1.TabIndex = 0;
			this.ultraProgressBar1.Text = "[Formatted]";
			this.ultraProgressBar1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// DRARINIXProgressDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(321, 92);
			this.ControlBox = false;
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.ultraProgressBar1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DRARINIXProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Progress";
			this.ResumeLayout(false);

        }
        #endregion

    }
}
