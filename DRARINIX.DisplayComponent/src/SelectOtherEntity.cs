/*
 * A small floating list panel that places itself at the display control's cursor position and
 * becomes that control's child. Moving the mouse over the list highlights the item under the
 * pointer in bold, red and translucent, reports that item's Tag through the hover event, and
 * resets the look of the other items. Dragging the group box background with the left button moves
 * the panel, and a move that would go below zero on either axis is clamped. The cancel button
 * raises the cancel event with null. Both callbacks live in private delegate fields behind custom
 * event accessors, and Dispose clears them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinListView;

namespace DRARINIX.DisplayComponent
{
    /// <summary>
    /// Select other entity filter control
    /// </summary>
    public class SelectOtherEntity : UserControl
    {
        #region delegate
        /// <summary>
        /// Hover callbacks receive the Tag of a list item; the cancel callback receives null.
        /// </summary>
        public delegate void ControlCancelClick(object currentItem);
        public delegate void ControlSingleClick(object currentItem);
        public delegate void ControlMouseHover(object currentItem);
        #endregion
        #region member
        private System.ComponentModel.IContainer components;
        private DRARINIX.LorlaLio.DRARINIXToolTip drarinixToolTip1;
        /// <summary>
        /// Loaded from the resource image stream, with key names set by index in
        /// InitializeComponent.
        /// </summary>
        public System.Windows.Forms.ImageList m_EntityImageList;
        //cancel button event
        private ControlCancelClick m_eventControlCancelClick = null;
        //hover event
        private ControlMouseHover m_eventControlMouseHover = null;
        //current select item.
        private UltraListViewItem m_currentItem = null;
        //Mouse pos
        private Point MouseCurrrentPos = new Point();
        //Form pos
        private Point formPos = new Point();
        //mouse down status
        private bool mouseDown;
        private DRARINIX.LorlaLio.DRARINIXButton m_cancelButton;
        private DRARINIX.LorlaLio.DRARINIXGroupBox backGroundGroupBox;
        /// <summary>
        /// Fills the group box; the Tag of each of its items is what the hover callback receives.
        /// </summary>
        public Infragistics.Win.UltraWinListView.UltraListView ultraListView1;
        #endregion
        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public SelectOtherEntity(DisplayControlBase displayControl)
        {
            // Must run first, because ultraListView1 and the other child controls are created
            // here.
            InitializeComponent();
            //Set my pos.
            SetPosition(displayControl.CursorPosition);

            //Set Parent
            this.Parent = displayControl;
            //Bring me to front.
            this.BringToFront();
            // The list view covers the whole panel, so its own MouseMove drives the highlighting;
            // the group box handlers only handle dragging.
            this.ultraListView1.MouseMove += new MouseEventHandler(ultraListView1_MouseMove);

            // A placeholder item with a null Key gives the first MouseMove a Text to compare
            // against; since null differs from "", the reset loop still runs and compares every
            // item's Key with null.
            m_currentItem = new UltraListViewItem();
            m_currentItem.Key = null;

            //Set myself to focus
            this.Focus();
        }
        /// <summary>
        /// mouse move to bold
        /// </summary>
        private void ultraListView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Point is in list view coordinates; the result is null over empty space, and then
            // only the reset loop runs.
            UltraListViewItem newItem = this.ultraListView1.ItemFromPoint(new Point(e.X, e.Y));
            if (newItem != null)
                if (m_currentItem.Text != newItem.Text)
                {
                    m_eventControlMouseHover(newItem.Tag);
                    newItem.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    // Alpha runs from 0 to 255, so 150 draws the hovered item partly transparent.
                    newItem.Appearance.AlphaLevel = 150;
                    newItem.Appearance.ForeColor = Color.Red;
                    m_currentItem = newItem;
                    ultraListView1.Refresh();
                }
            //Remove others
            foreach (UltraListViewItem item in this.ultraListView1.Items)
            {
                if (m_currentItem != null)
                {
                    if (m_currentItem.Key != "")
                    {
                        if (item.Key != m_currentItem.Key)
                        {
                            item.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                            item.Appearance.ResetAlphaLevel();
                            item.Appearance.ResetForeColor();
                        }
                    }
                }
            }
        }
        #region Public
        /// <summary>
        /// set position to control
        /// </summary>
        public void SetPosition(Point pos)
        {
            // Location is relative to the parent once the panel is parented to the display
            // control.
            this.Location = pos;
        }
        #endregion
        #region events

        /// <summary>
        /// Mouse Down event.
        /// </summary>
        private void SelectOtherEntity_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the screen position of the mouse and the panel location at the start of a
            // drag; later moves are measured from these.
            if (e.Button == MouseButtons.Left)
            {
                mouseDown = true;
                MouseCurrrentPos = MousePosition;
                formPos = this.Location;
            }
        }

        /// <summary>
        /// Mouse Move event.
        /// </summary>
        private void SelectOtherEntity_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos;
            Point movePos = Point.Empty;
            if (mouseDown)
            {
                mousePos = MousePosition;
                // Example: drag started with the mouse at (100,100) and the panel at (50,40);
                // mouse now at (110,95) gives movePos (60,35).
                movePos.X = (mousePos.X - MouseCurrrentPos.X) + formPos.X;
                movePos.Y = (mousePos.Y - MouseCurrrentPos.Y) + formPos.Y;
                // Example: panel at (5,40), mouse moved 10 left and 3 down gives (-5,43), which
                // becomes (1,40): the negative axis goes to 1 and the other keeps its old value.
                if (movePos.X < 0 || movePos.Y < 0)
                {
                   
                    if (movePos.X < 0)
                        movePos.X = 1;
                    else
                        movePos.X = formPos.X;
                    if (movePos.Y < 0)
                        movePos.Y = 1;
                    else
                        movePos.Y =formPos.Y;
                    this.Location = movePos;
                    // Anchors are not updated here, so the next move is still measured from the
                    // last accepted position.
                    return;
                }
                // Advancing both anchors makes each move add only the change since the previous
                // event.
                this.Location = movePos;
                formPos = movePos;
                MouseCurrrentPos = mousePos;
            }
        }

        /// <summary>
        /// Mouse Up event.
        /// </summary>
        private void SelectOtherEntity_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left button release ends the drag that a left button press started.
            if (e.Button == MouseButtons.Left)
                mouseDown = false;
        }

        /// <summary>
        /// Cancel button click
        /// </summary>
        private void drarinixCancelButton1_Click(object sender, EventArgs e)
        {
            m_eventControlCancelClick(null);
        }
        #endregion
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectOtherEntity));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Cancel", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Click to select", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.m_EntityImageList = new System.Windows.Forms.ImageList(this.components);
            this.drarinixToolTip1 = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.m_cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraListView1 = new Infragistics.Win.UltraWinListView.UltraListView();
            this.backGroundGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backGroundGroupBox)).BeginInit();
            this.backGroundGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_EntityImageList
            // 
            this.m_EntityImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_EntityImageList.ImageStream")));
            this.m_EntityImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_EntityImageList.Images.SetKeyName(0, "Assembly.png");
            this.m_EntityImageList.Images.SetKeyName(1, "Part.png");
            this.m_EntityImageList.Images.SetKeyName(2, "SolidBody.gif");
            this.m_EntityImageList.Images.SetKeyName(3, "SheetBody.gif");
            this.m_EntityImageList.Images.SetKeyName(4, "WireBody.gif");
            this.m_EntityImageList.Images.SetKeyName(5, "Point.png");
            this.m_EntityImageList.Images.SetKeyName(6, "AnnotationNote.png");
            this.m_EntityImageList.Images.SetKeyName(7, "Dimension.png");
            // 
            // drarinixToolTip1
            // 
            this.drarinixToolTip1.ContainingControl = this;
            this.drarinixToolTip1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
            this.drarinixToolTip1.InitialDelay = 100;
            // 
            // m_cancelButton
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(216)))), ((int)(((byte)(239)))));
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
            this.m_cancelButton.Appearance = appearance1;
            this.m_cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.m_cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cancelButton.Location = new System.Drawing.Point(115, 1);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.ShowFocusRect = false;
            this.m_cancelButton.ShowOutline = false;
            this.m_cancelButton.Size = new System.Drawing.Size(17, 16);
            this.m_cancelButton.TabIndex = 4;
            this.m_cancelButton.TabStop = false;
            ultraToolTipInfo1.ToolTipText = "Cancel";
            this.drarinixToolTip1.SetUltraToolTip(this.m_cancelButton, ultraToolTipInfo1);
            this.m_cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.m_cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.m_cancelButton.Click += new System.EventHandler(this.drarinixCancelButton1_Click);
            // 
            // ultraListView1
            // 
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            this.ultraListView1.Appearance = appearance2;
            this.ultraListView1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraListView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraListView1.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.ultraListView1.Location = new System.Drawing.Point(2, 20);
            this.ultraListView1.Name = "ultraListView1";
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            appearance3.BorderColor2 = System.Drawing.Color.Transparent;
            this.ultraListView1.ScrollBarLook.Appearance = appearance3;
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BackColor2 = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor2 = System.Drawing.Color.Transparent;
            this.ultraListView1.ScrollBarLook.ThumbAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BackColor2 = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor2 = System.Drawing.Color.Transparent;
            this.ultraListView1.ScrollBarLook.TrackAppearance = appearance5;
            this.ultraListView1.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.ultraListView1.Size = new System.Drawing.Size(131, 128);
            this.ultraListView1.TabIndex = 8;
            ultraToolTipInfo2.ToolTipText = "Click to select";
            this.drarinixToolTip1.SetUltraToolTip(this.ultraListView1, ultraToolTipInfo2);
            this.ultraListView1.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.ultraListView1.ViewSettingsList.MultiColumn = false;
            // 
            // backGroundGroupBox
            // 
            this.backGroundGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangleSolid;
            this.backGroundGroupBox.Controls.Add(this.ultraListView1);
            this.backGroundGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backGroundGroupBox.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance6.FontData.BoldAsString = "True";
            appearance6.FontData.Name = "Arial";
            appearance6.FontData.SizeInPoints = 8.7F;
            this.backGroundGroupBox.HeaderAppearance = appearance6;
            this.backGroundGroupBox.Location = new System.Drawing.Point(0, 0);
            this.backGroundGroupBox.Name = "backGroundGroupBox";
            this.backGroundGroupBox.Size = new System.Drawing.Size(135, 150);
            this.backGroundGroupBox.TabIndex = 5;
            this.backGroundGroupBox.Text = "Other Selections";
            this.backGroundGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.backGroundGroupBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SelectOtherEntity_MouseMove);
            this.backGroundGroupBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectOtherEntity_MouseDown);
            this.backGroundGroupBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SelectOtherEntity_MouseUp);
            // 
            // SelectOtherEntity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.backGroundGroupBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SelectOtherEntity";
            this.Size = new System.Drawing.Size(135, 150);
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backGroundGroupBox)).EndInit();
            this.backGroundGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region event

        /// <summary>
        /// Custom accessors keep subscribers in private fields so that Dispose can drop them.
        /// </summary>
        public event ControlCancelClick eventControlCancelClick
        {
            add { m_eventControlCancelClick += value; }
            remove { m_eventControlCancelClick -= value; }
        }

        public event ControlMouseHover eventControlMouseHover
        {
            add { m_eventControlMouseHover += value; }
            remove { m_eventControlMouseHover -= value; }
        }
        #endregion
        #region -- dispose objects --
        /// <summary>
        /// dispose the object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The image list, tooltip and current item are released whatever the disposing flag
            // is; the components container is released only when disposing is true.
            if (this.m_EntityImageList != null)
            {
                this.m_EntityImageList.Dispose();
                this.m_EntityImageList = null;
            }
            if (this.drarinixToolTip1 != null)
            {
                this.drarinixToolTip1.Dispose();
                this.drarinixToolTip1 = null;
            }
            // This may be the placeholder from the constructor or the last hovered list item.
            if (this.m_currentItem != null)
            {
                this.m_currentItem.Dispose();
                this.m_currentItem = null;
            }
            this.m_eventControlCancelClick = null;
            this.m_eventControlMouseHover = null;
            
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
