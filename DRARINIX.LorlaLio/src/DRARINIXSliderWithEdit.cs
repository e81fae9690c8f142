/*
 * Pairs a slider with a numeric edit box inside a group box and keeps their values in step. The
 * range defaults to -90 to 90, with a "[deg]" unit label. Scrolling the slider rounds its value up
 * into the edit box, and editing the box writes back to the slider through Value. Both paths raise
 * SliderScroll. Minimum and Maximum set the limits on both inner controls at once. Entering either
 * inner control bolds the group box caption, and leaving restores regular weight.
 */
namespace DRARINIX.LorlaLio
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win.UltraWinEditors;
    using System.Drawing;
    public class DRARINIXSliderWithEdit : UserControl
    {

        /// <summary>
        /// Raised after a slider scroll or an edit box value change; the sender is the inner
        /// control that fired, not this user control.
        /// </summary>
        public event EventHandler SliderScroll;

        private IContainer components;
        private DRARINIXGroupBox rotateGroupBox;
        private DRARINIXSliderControl rotateSliderCtrl;
        private DRARINIXLabel borderLabel;
        private DRARINIXLabel unitLabel;
        private DRARINIXGroupBox borderGroupBox;
        public UltraNumericEditor rotateEditBox;

        public DRARINIXSliderWithEdit()
        {
            this.InitializeComponent();

            // The designer sets the two controls separately, so the edit box is synced here to the
            // slider's starting value of 0.
            this.rotateEditBox.Value = this.rotateSliderCtrl.Value;
        }

        [Category("DRARINIXRotateCtrl")]
        [DefaultValue("Rotate")]
        [Browsable(true)]
        [Description("The text associated with the GroupBox control.")]
        public string Label_Text
        {
            get
            {
                return this.rotateGroupBox.Text;
            }
            set
            {
                this.rotateGroupBox.Text = value;
            }
        }

        [Category("DRARINIXRotateCtrl")]
        [DefaultValue(-90)]
        [Browsable(true)]
        [Description("The minimum value for the position of the slider on the SliderControl.")]
        public double Minimum
        {
            get
            {
                return this.rotateSliderCtrl.Minimum;
            }
            set
            {
                // The chained assignment gives the edit box the same lower limit as the slider, so
                // a typed value cannot fall outside the slider's range.
                double minValue = this.rotateSliderCtrl.Minimum = value;
                this.rotateEditBox.MinValue = minValue;
            }

        }

        [Category("DRARINIXRotateCtrl")]
        [DefaultValue(90)]
        [Browsable(true)]
        [Description("The maximum value for the position of the slider on the SliderControl.")]
        public double Maximum
        {
            get
            {
                return this.rotateSliderCtrl.Maximum;
            }
            set
            {
                // Keeps the edit box's upper limit equal to the slider's, as Minimum does for the
                // lower one.
                double maxValue = this.rotateSliderCtrl.Maximum = value;
                this.rotateEditBox.MaxValue = maxValue;
            }
        }

        [Category("DRARINIXRotateCtrl")]
        [DefaultValue(0)]
        [Browsable(true)]
        [Description("The position of the slider.")]
        public double Value
        {
            get
            {
                return this.rotateSliderCtrl.Value;
            }

            set
            {
                this.rotateSliderCtrl.Value = value;
                // Copies the slider's value as read after the assignment, not the raw argument, so
                // the box shows what the slider holds.
                this.rotateEditBox.Value = this.rotateSliderCtrl.Value;
            }
        }


        [Category("DRARINIXRotateCtrl")]
        [DefaultValue(null)]
        [Browsable(true)]
        [Description("Gets or Sets the Image to the Slider Button.")]
        public Image SliderImage
        {
            get
            {
                return this.rotateSliderCtrl.SliderImage;
            }
            set
            {
                this.rotateSliderCtrl.SliderImage = value;
            }
        }


        private void rotateSliderCtrl_Scroll(object sender, EventArgs e)
        {

            // Rounds up, so -12.3 becomes -12 and 12.3 becomes 13; only the edit box receives the
            // rounded number here.
            double result = Math.Ceiling(this.rotateSliderCtrl.Value);

            this.rotateEditBox.Value = result;
            this.rotateEditBox.Refresh();
            if (this.SliderScroll != null)
            {
                this.SliderScroll(sender, e);
            }
        }
        private void rotateEditBox_ValueChanged(object sender, EventArgs e)
        {
            // Value is an object, so it goes through its string form to reach a double.
            double result = double.Parse(this.rotateEditBox.Value.ToString());
            // Routing through the Value property moves the slider and then writes the slider's
            // value back into the edit box.
            this.Value = result;
            this.rotateEditBox.Refresh();
            this.rotateSliderCtrl.Refresh();

            if (this.SliderScroll != null)
            {
                this.SliderScroll(sender, e);
            }
        }

        private void Control_Enter(object sender, EventArgs e)
        {
            // Bold caption shows that focus is inside this control; Control_Leave puts the regular
            // weight back.
            this.rotateGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rotateGroupBox.Refresh();
        }

        private void Control_Leave(object sender, EventArgs e)
        {
            this.rotateGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rotateGroupBox.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch does nothing unless it
            // is set; child controls are released by base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The edit box limits of -90 and 90 and the mask "-nn.n" match the slider's defaults, and
        /// both inner controls share the Enter and Leave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();


            this.rotateGroupBox = new DRARINIXGroupBox();
            this.borderLabel = new DRARINIXLabel();
            this.borderGroupBox = new DRARINIXGroupBox();
            this.unitLabel = new DRARINIXLabel();
            this.rotateEditBox = new UltraNumericEditor();
            this.rotateSliderCtrl = new DRARINIXSliderControl();

            ((System.ComponentModel.ISupportInitialize)(this.rotateGroupBox)).BeginInit();
            this.rotateGroupBox.SuspendLayout();
            this.borderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotateEditBox)).BeginInit();

            this.SuspendLayout();
            // 
            // rotateGroupBox
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BackColor2 = System.Drawing.Color.Transparent;
            this.rotateGroupBox.Appearance = appearance5;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance1.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.rotateGroupBox.ContentAreaAppearance = appearance1;
            this.rotateGroupBox.Controls.Add(this.borderLabel);
            this.rotateGroupBox.Controls.Add(this.rotateSliderCtrl);
            this.rotateGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rotateGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rotateGroupBox.Location = new System.Drawing.Point(0, 0);
            this.rotateGroupBox.Name = "rotateGroupBox";
            this.rotateGroupBox.Size = new System.Drawing.Size(217, 42);
            this.rotateGroupBox.TabIndex = 7;
            this.rotateGroupBox.Text = "Rotate";
            // 
            // borderLabel
            // 
            appearance22.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance22.BackColor2 = System.Drawing.Color.White;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
            appearance22.BorderColor = System.Drawing.Color.Gainsboro;
            this.borderLabel.Appearance = appearance22;
            this.borderLabel.BackColorInternal = System.Drawing.SystemColors.Window;
            this.borderLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.borderLabel.Controls.Add(this.borderGroupBox);
            this.borderLabel.Controls.Add(this.unitLabel);
            this.borderLabel.Controls.Add(this.rotateEditBox);
            this.borderLabel.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.borderLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.borderLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.borderLabel.Location = new System.Drawing.Point(150, 13);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(62, 24);
            this.borderLabel.TabIndex = 1;
            // 
            // borderGroupBox
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.borderGroupBox.Appearance = appearance23;
            this.borderGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance24.BackColor = System.Drawing.Color.Gainsboro;
            this.borderGroupBox.HeaderAppearance = appearance24;
            this.borderGroupBox.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.RightOnBorder;
            this.borderGroupBox.Location = new System.Drawing.Point(31, -17);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(1, 73);
            this.borderGroupBox.TabIndex = 6;
            // 
            // unitLabel
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BackColor2 = System.Drawing.Color.Transparent;
            appearance8.Cursor = System.Windows.Forms.Cursors.Arrow;
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance8.TextHAlignAsString = "Center";
            appearance8.TextVAlignAsString = "Middle";
            this.unitLabel.Appearance = appearance8;
            this.unitLabel.AutoSize = true;
            this.unitLabel.BackColorInternal = System.Drawing.SystemColors.Window;
            this.unitLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.unitLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.unitLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(231)))));
            this.unitLabel.Location = new System.Drawing.Point(33, 5);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(29, 14);
            this.unitLabel.TabIndex = 6;
            this.unitLabel.Text = "[deg]";
            // 
            // rotateEditBox
            // 
            this.rotateEditBox.AlwaysInEditMode = true;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BackColor2 = System.Drawing.Color.Transparent;
            appearance9.BorderColor = System.Drawing.Color.Transparent;
            appearance9.TextHAlignAsString = "Right";
            appearance9.TextVAlignAsString = "Middle";
            this.rotateEditBox.Appearance = appearance9;
            this.rotateEditBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.rotateEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
            this.rotateEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rotateEditBox.Location = new System.Drawing.Point(1, 4);
            this.rotateEditBox.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.rotateEditBox.MaskInput = "-nn.n";
            this.rotateEditBox.MaxValue = 90;
            this.rotateEditBox.MinValue = -90;
            this.rotateEditBox.Name = "rotateEditBox";
            this.rotateEditBox.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.rotateEditBox.PromptChar = ' ';
            this.rotateEditBox.Size = new System.Drawing.Size(31, 17);
            this.rotateEditBox.SpinButtonAlignment = Infragistics.Win.ButtonAlignment.Right;
            this.rotateEditBox.TabIndex = 7;
            this.rotateEditBox.Enter += new EventHandler(Control_Enter);
            this.rotateEditBox.ValueChanged += new EventHandler(this.rotateEditBox_ValueChanged);
            this.rotateEditBox.Leave += new EventHandler(Control_Leave);


            // 
            // rotateSliderCtrl
            // 
            this.rotateSliderCtrl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rotateSliderCtrl.Location = new System.Drawing.Point(3, 13);
            this.rotateSliderCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.rotateSliderCtrl.Maximum = 90;
            this.rotateSliderCtrl.Minimum = -90;
            this.rotateSliderCtrl.Name = "rotateSliderCtrl";
            this.rotateSliderCtrl.Size = new System.Drawing.Size(147, 25);
            this.rotateSliderCtrl.TabIndex = 0;
            this.rotateSliderCtrl.Value = (double)0;
            this.rotateSliderCtrl.Enter += new EventHandler(Control_Enter);
            this.rotateSliderCtrl.Scroll += new System.EventHandler(this.rotateSliderCtrl_Scroll);
            this.rotateSliderCtrl.Leave += new EventHandler(Control_Leave);
            // 
            // DRARINIXSliderWithEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rotateGroupBox);
            this.Name = "DRARINIXSliderWithEdit";
            this.Size = new System.Drawing.Size(217, 42);
            ((System.ComponentModel.ISupportInitialize)(this.rotateGroupBox)).EndInit();
            this.rotateGroupBox.ResumeLayout(false);
            this.borderLabel.ResumeLayout(false);
            this.borderLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotateEditBox)).EndInit();

            this.ResumeLayout(false);

        }
    }
}
