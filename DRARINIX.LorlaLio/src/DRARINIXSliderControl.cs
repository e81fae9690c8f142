/*
 * A WinForms slider that moves a PictureBox thumb along the control, maps its pixel offset to a
 * double Value between Minimum and Maximum, and raises Scroll while the left button clicks or
 * drags. Orientation is worked out on each call from the control's shape: if it is wider than
 * tall, it is horizontal. OnResize and OnPaint fix the thin side at 25 pixels. The track, either a
 * two-tone line or a ruler of ticks, is drawn in WndProc on the erase-background message. The
 * Value, Minimum and Maximum setters call ShowThumbPos to move the thumb, and the mouse handlers
 * call SetThumbLocation, which derives a value from the thumb and then passes it through the Value
 * setter.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

/// <summary>
/// Namespace of DRARINIX Controls
/// </summary> 
namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Slider control with a line or ruler track.
    /// </summary>
    public class DRARINIXSliderControl : UserControl
    {
        #region ENUMERATIONS

        /// <summary>
        /// Defines the styles of the track
        /// </summary>
        public enum TRACKSTYLE
        {
            Line = 0,
            Ruler = 1
        }

        #endregion

        /// <summary>
        /// Vert and Horz are the two results Orientation() can return; the rest of the class
        /// compares against them.
        /// </summary>
        const bool Vert = false;
        const bool Horz = true;
        /// <summary>
        /// Message number that WndProc intercepts to draw the track after the background has been
        /// erased.
        /// </summary>
        public const int WM_ERASEBKGND = 0x14;

        
        /// <summary>
        /// Backing delegate for Scroll; the mouse handlers invoke it directly.
        /// </summary>
        private EventHandler scrollHandler;
        public event EventHandler Scroll
        {
            // Compare-and-swap loop: it builds the combined delegate from the value it read and
            // retries if another thread replaced the field in the meantime, so concurrent
            // subscriptions are not lost and no lock is taken.
            add
            {
                EventHandler prevHandler;
                EventHandler newHandler = scrollHandler;
                do
                {
                    prevHandler = newHandler;
                    EventHandler comHandler = (EventHandler)System.Delegate.Combine(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref scrollHandler, comHandler, prevHandler);
                }
                while ((object)newHandler != (object)prevHandler);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                EventHandler prevHandler;
                EventHandler newHandler = scrollHandler;
                do
                {
                    prevHandler = newHandler;
                    EventHandler comHandler = (EventHandler)System.Delegate.Remove(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref scrollHandler, comHandler, prevHandler);
                }
                while ((object)newHandler != (object)prevHandler);
            }
        }

        /// <summary>
        /// Overriding the WndProc  for setting the ruler on the SliderControl.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // On the erase message the base handler erases first, and then the track is drawn on
            // the device context passed in WParam, so the track lies over the freshly erased
            // background.
            switch (m.Msg)
            {
                // repaint
                case (WM_ERASEBKGND): // repaint WM message
                    #region BMP
                    // base.WndPrc
                    base.WndProc(ref m);

                    // global graphics
                    Graphics g = Graphics.FromHdc(m.WParam);

                    // create pens.
                    Pen shadow = new Pen(Color.FromArgb(82, 82, 82));
                    Pen light = new Pen(Color.FromArgb(157, 157, 157));

                    // check to see the direction of the control
                    if (Orientation() == Horz)
                    {
                        // get the horizontal center of the thumb
                        int centerY = thumbButton.Top + (thumbButton.Height / 2);

                        // The horizontal track follows the thumb's vertical center rather than the
                        // control's middle.
                        switch (TrackStyle)
                        {
                            // A dark line one pixel above the center and a light line at the
                            // center give a two-tone groove; for a thumb at Top 0 with Height 14,
                            // centerY is 7, so the shadow is at y 6 and the light line at y 7.
                            case TRACKSTYLE.Line:
                                // draw shadow
                                g.DrawLine(shadow,
                                            new Point(0, centerY - 1),
                                            new Point(this.ClientRectangle.Width - 1, centerY - 1));
                                //draw light
                                g.DrawLine(light, new Point(1, centerY),
                                            new Point(this.ClientRectangle.Width - 1, centerY));

                                break;

                            // The ruler sits 8 pixels below the thumb center; with the designer
                            // thumb (Top -1, Height 14), centerY is 6, so the ticks start at y 14
                            // and the long ones end at 20, inside the 25-pixel height.
                            case TRACKSTYLE.Ruler:
                                //draw ruler
                                DrawRuler(g, centerY + 8);
                                break;
                        }
                    }
                    else // vertical
                    {
                        // get the vertical center of the thumb
                        int centerX = thumbButton.Left + (thumbButton.Width / 2);

                        switch (TrackStyle)
                        {
                            case TRACKSTYLE.Line:
                                //shadow
                                g.DrawLine(shadow, new Point(centerX - 1, 0),
                                           new Point(centerX - 1, this.ClientRectangle.Height - 1));
                                //light
                                g.DrawLine(light, new Point(centerX, 1),
                                           new Point(centerX, this.ClientRectangle.Height - 1));
                                break;

                            // The vertical case passes the thumb's horizontal center as
                            // DrawRuler's y argument, with no offset.
                            case TRACKSTYLE.Ruler:
                                //draw ruler
                                DrawRuler(g, centerX);
                                break;
                        }
                    }


                    // The pens and the Graphics are created for this one message and are released
                    // here.
                    light.Dispose();
                    shadow.Dispose();

                    g.Dispose();
                    // Returning skips the default branch, so base.WndProc is not called a second
                    // time for this message.
                    return;
                    #endregion

                default:	// pass along to default handler in all other cases.
                    base.WndProc(ref m);
                    break;
            }

        }

        /// <summary>
        /// Defines how to draw the ruler.
        /// 
        /// After dividing the width by two in two parts. The distance between each two 
        /// longer lines is 10. And there should be a 4 Short line between every two long lines.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="y"></param>
        private void DrawRuler(Graphics g, int y)
        {
            //define drawing variables
            float longDiv = 10F;
            int shortline = -1;
            // Math.Abs makes a reversed range, as set by the vertical Load defaults, give the same
            // spacing as a normal one.
            double range = Math.Abs(Maximum - Minimum);
            // A step is one pixel span per two units of range across the width less 8 pixels of
            // margin on each side; for Width 120 and range 100, div = 104 / 50.0 = 2.08. A zero
            // range gives an infinite step, so only the first long tick is drawn.
            float div = (float)((this.Width - 16) / (range / 2));

            Pen axesPen = new Pen(Color.Gray);

            //draws the first line 
            int longTimer = ((int)longDiv) - 1;
            float longX = 0;
            float shortX = 8;
            for (; shortX <= this.Width - 8; shortX += div)
            {
                longTimer++;
                // Every tenth step draws a long tick 6 pixels high and resets both counters.
                if (longTimer == longDiv)
                {
                    g.DrawLine(axesPen, shortX, y, shortX, y + 6);
                    longTimer = 0;
                    shortline = -1;
                }
                else
                {
                    // On the other steps, shortline alternates between 0 (nothing drawn) and 1 (a
                    // 3-pixel tick, then reset to -1). Of the nine steps between two long ticks,
                    // steps 2, 4, 6 and 8 draw, which gives four short ticks.
                    shortline++;
                    if (shortline != 0)
                    {
                        g.DrawLine(axesPen, shortX, y, shortX, y + 3);
                        shortline = -1;
                    }
                }
                longX = shortX;
            }

            // If the last step was not a long tick, a closing long tick is drawn one pixel to the
            // right of the last step position.
            if (longTimer != 0)
            {
                g.DrawLine(axesPen, longX + 1, y, longX + 1, y + 6);
            }

        }

        /// <summary>
        /// Sets the thumb location.
        /// </summary>
        private void SetThumbLocation()
        {
            // get the local point from the absolute position
            Point Local = this.PointToClient(Cursor.Position);

            //if the sliderControl is horizontal
            if (Orientation() == Horz)
            {
                // set the left 
                thumbButton.Left = Math.Min(Math.Max(Local.X - (thumbButton.Width / 2), 0),
                                            thumbButton.Parent.Width - thumbButton.Width);

                // calculate the new position


                int ExactWidth = this.ClientRectangle.Width - thumbButton.Width;

                // Units per pixel of travel; for a 120-wide control with a 15-wide thumb,
                // ExactWidth is 105, and for range 100, oneUnit is about 0.952, so Left 52 gives a
                // value of about 49.5.
                double oneUnit = (maximum - minimum) / ExactWidth;

                value = oneUnit * thumbButton.Left + minimum;
            }
            //vertical
            else
            {
                thumbButton.Top = Math.Min(Math.Max(Local.Y - (thumbButton.Height / 2), 0),
                                           thumbButton.Parent.Height - thumbButton.Height);

                int ExactHeight = this.ClientRectangle.Height - thumbButton.Height;

                // When Minimum is greater than Maximum, oneUnit is negative, so the top end maps
                // to Minimum and the bottom end to Maximum.
                double oneUnit = (maximum - minimum) / ExactHeight;

                value = oneUnit * thumbButton.Top + minimum;
            }
            
            // The field is passed back through the setter so it is clamped and ShowThumbPos
            // re-snaps the thumb; truncation there can move the thumb by a pixel.
            Value = value;

        }

        /// <summary>
        /// Defines if the DRARINIXSlider is horizontal
        /// </summary>
        /// <returns bool>
        /// Horzcontal = true
        /// Vertical = false
        /// </returns>
        private bool Orientation()
        {
            // A square or taller control counts as vertical.
            bool orientation = Vert;

            if (this.Width > this.Height)
            {
                orientation = Horz;
            }

            return orientation;
        }

        /// <summary>
        /// Shows the position of the thumb
        /// </summary>
        private void ShowThumbPos()
        {
            if (Orientation() == Horz)
            {
                int ExactWidth = this.ClientRectangle.Width - thumbButton.Width;
                double oneUnit = (maximum - minimum) / ExactWidth;

                // Inverse of SetThumbLocation's mapping, truncated to int; value 50 with oneUnit
                // 0.952 gives (50 - 0) / 0.952, about 52.5, so Left is 52. Only Left changes, and
                // Top keeps its current position.
                thumbButton.Left = (int)((value - minimum) / oneUnit);
            }
            else
            {
                int ExactHeight = this.ClientRectangle.Height - thumbButton.Height;
                double oneUnit = (maximum - minimum) / ExactHeight;

                thumbButton.Top = (int)((value - minimum) / oneUnit);
            }

        }

        #region Property Declaration

        /// <summary>
        /// Set on a left press over the thumb or the track and cleared on a left release; MouseMove
        /// does nothing while it is false.
        /// </summary>
        private bool ThumbMoving;

        private double minimum;
        [Category("Behavior"),
        Browsable(true),
        DefaultValue(0),
        System.ComponentModel.Description("The minimum value for the position of the slider on the SliderControl.")]
        public double Minimum
        {
            get { return minimum; }
            set
            {
                // This only moves the thumb; the stored value is not clamped to the new bound
                // until Value is set again.
                minimum = value;
                ShowThumbPos();
            }
        }

        private double maximum = 100;
        [Category("Behavior"),
        Browsable(true),
        DefaultValue(100),
        System.ComponentModel.Description("The maximum value for the position of the slider on the SliderControl.")]
        public double Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                ShowThumbPos();
            }
        }

        private double value = 50;
        [Category("Behavior"),
        Browsable(true),
        DefaultValue(50),
        System.ComponentModel.Description("The position of the slider.")]
        public double Value
        {
            get { return value; }
            set
            {
                // The clamp order swaps for a reversed range so the result still lies between the
                // two bounds: with min 100 and max 0, 150 gives Max(Min(150, 100), 0) = 100, and
                // -5 gives Max(-5, 0) = 0.
                if (minimum > maximum)
                {
                    this.value = Math.Max(Math.Min(value, minimum), maximum);
                }
                else
                {
                    this.value = Math.Max(Math.Min(value, maximum), minimum);
                }

                ShowThumbPos();
            }
        }


        private Image sliderImage = null;
        [Category("Appearance"),
        Browsable(true),
        Description("Gets or Sets the Image to the Slider Button."),
        System.ComponentModel.DefaultValue((string)null)]
        public Image SliderImage
        {
            get { return sliderImage; }
            set
            {
                if (sliderImage != value)
                {
                    // Clearing the image falls back to the first image in arrowList for the thumb.
                    if (value == null)
                    {
                        sliderImage = value;
                        thumbButton.BackgroundImage = arrowList.Images[0];
                    }
                    else
                        thumbButton.BackgroundImage = sliderImage = value;
                }
            }
        }


        private TRACKSTYLE trackStyle = TRACKSTYLE.Ruler;
        [Category("Appearance"),
        Browsable(true),
        Description("Gets or Sets the style for the track."),
        System.ComponentModel.DefaultValue(TRACKSTYLE.Ruler)]
        public TRACKSTYLE TrackStyle
        {
            get { return trackStyle; }
            set
            {
                trackStyle = value;
                // Invalidate triggers a repaint, which sends the erase message that WndProc uses
                // to draw the new style.
                this.Invalidate();
            }
        }

        #endregion Property Declaration




        #region EVENT HANDLERS





        /// <summary>
        /// Sets the fact that the slider is moving on mouse down on the thumbButton.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thumbButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Focus moves to the slider itself, since the thumb is a PictureBox with TabStop
                // off.
                this.Focus();
                ThumbMoving = true;
            }
        }

        /// <summary>
        /// Moves the slider by Refreshing the control and placing the slider
        /// on the current mousePointer position on mouse move event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thumbButton_MouseMove(object sender, MouseEventArgs e)
        {

            if (ThumbMoving)
            {
                // Refresh repaints at once, which sends the erase message that redraws the track;
                // UserPaint is turned off for that repaint and back on before the thumb moves.
                SetStyle(ControlStyles.UserPaint, false);
                Refresh();
                SetStyle(ControlStyles.UserPaint, true);
                SetThumbLocation();

                // Scroll is raised with the mouse arguments after the thumb and Value have been
                // updated.
                if (scrollHandler != null)
                {
                    scrollHandler(this, e);
                }
            }
        }


        /// <summary>
        /// Enables the Slider to be placed at random position Clicking on the TrackBack.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrackBack_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click on the track jumps the thumb to the cursor and starts a drag; the
            // control's own MouseMove is wired to thumbButton_MouseMove, so dragging continues
            // from here.
            if (e.Button == MouseButtons.Left)
            {
                ThumbMoving = true;

                SetStyle(ControlStyles.UserPaint, false);
                Refresh();
                SetStyle(ControlStyles.UserPaint, true);
                SetThumbLocation();

                if (scrollHandler != null)
                {
                    scrollHandler(this, e);
                }
            }
            
        }

        /// <summary>
        /// Stops the slider to move.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thumbButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ThumbMoving = false;
            }


        }

        /// <summary>
        /// When Loading this control.
        /// Sets The properties.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrackBack_Load(object sender, EventArgs e)
        {
            // Defaults apply only when both bounds are zero; a vertical control gets the reversed
            // range 100 to 0. The fields are written directly, so the thumb is not moved here.
            if (minimum == 0 && maximum == 0)
            {
                value = 50;
                if (this.Orientation() == Horz)
                {
                    minimum = 0;
                    maximum = 100;

                }
                else
                {
                    minimum = 100;
                    maximum = 0;
                }
            }

        }

        /// <summary>
        /// Sets the width or height of the track.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {

            base.OnPaint(e);
            if (this.Orientation() == Horz)
            {
                // The thin side is forced to 25 pixels here as well as in OnResize.
                Height = 25;
            }
            else
            {
                Width = 25;
            }

        }

        /// <summary>
        /// set default height or width when resizing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.Orientation() == Horz)
            {
                Height = 25;
            }
            else
            {
                Width = 25;
            }

        }


        #endregion



        /// <summary>
        /// Initializes the DRARINIXSlider
        /// </summary>
        public DRARINIXSliderControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox thumbButton;
        /// <summary>
        /// Holds the fallback thumb image at index 0, which SliderImage uses when it is set to
        /// null.
        /// </summary>
        private System.Windows.Forms.ImageList arrowList;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXSliderControl));
            this.thumbButton = new System.Windows.Forms.PictureBox();
            this.arrowList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.thumbButton)).BeginInit();
            this.SuspendLayout();
            // 
            // thumbButton
            // 
            this.thumbButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.thumbButton.BackColor = System.Drawing.Color.Transparent;
            this.thumbButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("thumbButton.BackgroundImage")));
            this.thumbButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.thumbButton.Location = new System.Drawing.Point(52, -1);
            this.thumbButton.Margin = new System.Windows.Forms.Padding(0);
            this.thumbButton.Name = "thumbButton";
            this.thumbButton.Size = new System.Drawing.Size(15, 14);
            this.thumbButton.TabIndex = 0;
            this.thumbButton.TabStop = false;
            this.thumbButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.thumbButton_MouseDown);
            this.thumbButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.thumbButton_MouseMove);
            this.thumbButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.thumbButton_MouseUp);
            // 
            // arrowList
            // 
            this.arrowList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("arrowList.ImageStream")));
            this.arrowList.TransparentColor = System.Drawing.Color.Transparent;
            this.arrowList.Images.SetKeyName(0, "Arrow.png");
            // 
            // DRARINIXSliderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.thumbButton);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DRARINIXSliderControl";
            this.Size = new System.Drawing.Size(120, 25);
            this.Load += new System.EventHandler(this.TrackBack_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrackBack_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.thumbButton_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.thumbButton_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.thumbButton)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion



    }//class ends here
} // namespace
