/*
 * Shows a small panel over an image control where the user types and styles a text annotation held
 * in an InsertText object. ShowMarkUpTextDialog creates the panel and adds it to the image
 * control, and OnLoad then fills the toolbar from the annotation or sets defaults. The toolbar and
 * editor handlers write each font, colour, shape, callout and text change straight into the
 * annotation and repaint its picture box. OK, Cancel, the header close icon and Escape all go
 * through CloseMarkUpTextDialog, and OK then adds or updates the markup according to the mode.
 * Both static fields refer to the newest panel and annotation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.Documents
{
    /// <summary>
    /// Derived from UserControl rather than Form, so it has no window of its own. It is drawn as a
    /// child of the image control, at the place the constructor picks.
    /// </summary>
    public class MarkUpTextForm : System.Windows.Forms.UserControl
    {
        #region DIALOG_ITEMS

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Fills the control and holds the header label on top with panelContainer below it.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox GroupBox1;
        /// <summary>
        /// The toolbar manager docks inside this panel, which also holds the text editor and the OK
        /// and Cancel buttons.
        /// </summary>
        private System.Windows.Forms.Panel panelContainer;
        /// <summary>
        /// Shares CancelButton_Click with the close icon in the header label.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton CancelBtn;
        private Infragistics.Win.Misc.UltraButton OKButton;
        /// <summary>
        /// Its Font is the working font. The toolbar handlers derive each new font from it and then
        /// copy it into the annotation.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor TextEditor;
        /// <summary>
        /// Holds the panel currently shown. CloseMarkUpTextDialog disposes it and sets the field to
        /// null.
        /// </summary>
        private static MarkUpTextForm m_markUpDlg;
        /// <summary>
        /// Set on every construction, so the static close and the button handlers act on the
        /// annotation of the most recently created panel.
        /// </summary>
        private static InsertText m_insertText;
        /// <summary>
        /// Of the four dock areas, only the top one has a height (28). The left, right and bottom
        /// ones are sized to zero.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Tools are found by key strings, such as "Bold" or "Font Size", in both its Tools
        /// collection and the toolbar's Tools. The keys set in InitializeComponent must therefore
        /// match the strings used in the handlers, OnLoad and GetCurrentFontInfo.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager FontToolbarsManager;
        /// <summary>
        /// Header strip showing "Insert Text" that hosts the close icon.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXLabel SectionViewHeaderLabel;
        private DRARINIX.LorlaLio.DRARINIXButton cancelButton;
        private DRARINIX.LorlaLio.DRARINIXButton drarinixButton1;

        #endregion DIALOG_ITEMS
       
        public MarkUpTextForm(InsertText insertText)
        {
            // Stored statically, so a later construction replaces it for every handler, including
            // those of an older panel that is still shown.
            m_insertText = insertText;
            Text = "Insert Text";

            // InitializeComponent sets Size to 349 x 172, which the placement below reads as Width
            // and Height.
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT reduces flicker when the panel
            // repaints over the image, and ResizeRedraw repaints it on every resize.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            Control control = insertText.m_ImageControl;
            // Without an image control the panel keeps its default location.
            if (control != null)
            {
                control.PointToScreen(control.Location);
                // Places the panel so that its bottom-right corner meets the bottom-right corner
                // of the image control. For example, an 800 x 600 control and a 349 x 172 panel
                // give (451, 428).
                int horizontalOffset = control.Width - Width;
                int verticalOffset = control.Height - Height;
                // Location is relative to the parent, which is the image control once
                // ShowMarkUpTextDialog adds the panel. A control smaller than the panel gives
                // negative offsets and clips the panel's top-left part. For example, a 300 x 150
                // control gives (-49, -22).
                Location = new Point(horizontalOffset, verticalOffset);
            }
        }

        /// <summary>
        /// FontToolbarsManager was created with components, so it is disposed along with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #region Component Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkUpTextForm));
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar FontToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("FontToolbar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Shapes = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Shapes");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Callout = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Callout");
            Infragistics.Win.UltraWinToolbars.FontListTool Font = new Infragistics.Win.UltraWinToolbars.FontListTool("Font");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool FontSize = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Font Size");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Bold = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Italic = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Underline = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool Color = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2s = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.FontListTool FontTool = new Infragistics.Win.UltraWinToolbars.FontListTool("Font");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool FontSizeTool = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Font Size");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.StateButtonTool BoldTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.Appearance appearance1s = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ItalicTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.Appearance appearance2s1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool UnderlineTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool Colors = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool Rectangle = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rectangle", "");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool Ellipse = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ellipse", "");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool Cloud = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Cloud", "");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool RoundRectangle = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rounded_Rectangle", "");
            Infragistics.Win.Appearance appearance8s = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool Shape = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Shapes");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool RectangleShape = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rectangle", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RoundRectangleShape = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rounded_Rectangle", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool EllipseShape = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ellipse", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool CloudShape = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Cloud", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool CalloutPopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Callout");
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool NoneCallout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("None", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool WithLeaderCallout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("With Leader", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool WithArrowCallout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("With Arrow", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool NoCallout = new Infragistics.Win.UltraWinToolbars.StateButtonTool("None", "");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool WithLeader = new Infragistics.Win.UltraWinToolbars.StateButtonTool("With Leader", "");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool WithArrow = new Infragistics.Win.UltraWinToolbars.StateButtonTool("With Arrow", "");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.GroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.SectionViewHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.OKButton = new Infragistics.Win.Misc.UltraButton();
            this.TextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._panelContainer_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.FontToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._panelContainer_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixButton1 = new DRARINIX.LorlaLio.DRARINIXButton();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox1)).BeginInit();
            this.GroupBox1.SuspendLayout();
            this.SectionViewHeaderLabel.SuspendLayout();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
            this.GroupBox1.Controls.Add(this.SectionViewHeaderLabel);
            this.GroupBox1.Controls.Add(this.panelContainer);
            this.GroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox1.Location = new System.Drawing.Point(0, 0);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(349, 172);
            this.GroupBox1.TabIndex = 4;
            // 
            // SectionViewHeaderLabel
            // 
            appearance2.BackColor = System.Drawing.Color.LightGray;
            appearance2.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            this.SectionViewHeaderLabel.Appearance = appearance2;
            this.SectionViewHeaderLabel.Controls.Add(this.cancelButton);
            this.SectionViewHeaderLabel.Controls.Add(this.drarinixButton1);
            this.SectionViewHeaderLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.SectionViewHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SectionViewHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SectionViewHeaderLabel.Location = new System.Drawing.Point(2, 0);
            this.SectionViewHeaderLabel.Name = "SectionViewHeaderLabel";
            this.SectionViewHeaderLabel.Size = new System.Drawing.Size(345, 19);
            this.SectionViewHeaderLabel.TabIndex = 0;
            this.SectionViewHeaderLabel.Text = "Insert Text";
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = System.Drawing.Color.Gainsboro;
            this.panelContainer.Controls.Add(this.CancelBtn);
            this.panelContainer.Controls.Add(this.OKButton);
            this.panelContainer.Controls.Add(this.TextEditor);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Left);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Right);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Top);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Bottom);
            this.panelContainer.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.panelContainer.Location = new System.Drawing.Point(0, 19);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(350, 152);
            this.panelContainer.TabIndex = 2;
            // 
            // CancelBtn
            // 
            this.CancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.CancelBtn.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.CancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelBtn.Location = new System.Drawing.Point(270, 125);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.ShowFocusRect = false;
            this.CancelBtn.ShowOutline = false;
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 8;
            this.CancelBtn.Text = "&Cancel";
            this.CancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.CancelBtn.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.OKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Location = new System.Drawing.Point(191, 125);
            this.OKButton.Name = "OKButton";
            this.OKButton.ShowFocusRect = false;
            this.OKButton.ShowOutline = false;
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 7;
            this.OKButton.Text = "&OK";
            this.OKButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // TextEditor
            // 
            this.TextEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.TextEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextEditor.Location = new System.Drawing.Point(3, 29);
            this.TextEditor.Multiline = true;
            this.TextEditor.Name = "TextEditor";
            this.TextEditor.Scrollbars = System.Windows.Forms.ScrollBars.Horizontal;
            this.TextEditor.Size = new System.Drawing.Size(343, 92);
            this.TextEditor.TabIndex = 5;
            this.TextEditor.ValueChanged += new System.EventHandler(this.TextEditor_ValueChanged);
            this.TextEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextEditor_KeyPress);
            // 
            // _panelContainer_Toolbars_Dock_Area_Left
            // 
            this._panelContainer_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panelContainer_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._panelContainer_Toolbars_Dock_Area_Left.Name = "_panelContainer_Toolbars_Dock_Area_Left";
            this._panelContainer_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 124);
            this._panelContainer_Toolbars_Dock_Area_Left.ToolbarsManager = this.FontToolbarsManager;
            // 
            // FontToolbarsManager
            // 
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassTop50;
            this.FontToolbarsManager.Appearance = appearance16;
            this.FontToolbarsManager.DesignerFlags = 0;
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.FontToolbarsManager.DockAreaAppearance = appearance8;
            this.FontToolbarsManager.DockWithinContainer = this.panelContainer;
            this.FontToolbarsManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FontToolbarsManager.LockToolbars = true;
            this.FontToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.FontToolbarsManager.ShowFullMenusDelay = 500;
            this.FontToolbarsManager.ShowQuickCustomizeButton = false;
            this.FontToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005;
            FontToolbar.DockedColumn = 0;
            FontToolbar.DockedRow = 0;
            FontToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            FontToolbar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            FontToolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            FontToolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            FontToolbar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            FontToolbar.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            FontToolbar.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            FontToolbar.Text = "FontToolbar";
            Font.InstanceProps.IsFirstInGroup = true;
            Font.InstanceProps.Width = 145;
            FontSize.InstanceProps.Width = 35;
            FontToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Shapes,
            Callout,
            Font,
            FontSize,
            Bold,
            Italic,
            Underline,
            Color});
            this.FontToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            FontToolbar});
            this.FontToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.FontToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.FontToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.FontToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.FontToolbarsManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            this.FontToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.FontToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BorderColor = System.Drawing.Color.Transparent;
            this.FontToolbarsManager.ToolbarSettings.Appearance = appearance13;
            this.FontToolbarsManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Etched3D;
            this.FontToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.FontToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            appearance14.BackColor = System.Drawing.Color.Silver;
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal3DWithReflection;
            this.FontToolbarsManager.ToolbarSettings.HotTrackAppearance = appearance14;
            appearance2s.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.FontToolbarsManager.ToolbarSettings.ToolAppearance = appearance2s;
            this.FontToolbarsManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            FontTool.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            FontTool.SharedProps.Caption = "Font";
            FontSizeTool.SharedProps.Caption = "Font Size";
            FontSizeTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "8";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "10";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "12";
            valueListItem4.DataValue = "ValueListItem3";
            valueListItem4.DisplayText = "14";
            valueListItem5.DataValue = "ValueListItem4";
            valueListItem5.DisplayText = "18";
            valueListItem6.DataValue = "ValueListItem5";
            valueListItem6.DisplayText = "24";
            valueListItem7.DataValue = "ValueListItem6";
            valueListItem7.DisplayText = "32";
            valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
            FontSizeTool.ValueList = valueList1;
            appearance1s.Image = ((object)(resources.GetObject("appearance11.Image")));
            BoldTool.SharedProps.AppearancesSmall.Appearance = appearance1s;
            BoldTool.SharedProps.Caption = "&Bold";
            appearance2s1.Image = ((object)(resources.GetObject("appearance12.Image")));
            ItalicTool.SharedProps.AppearancesSmall.Appearance = appearance2s1;
            ItalicTool.SharedProps.Caption = "&Italic";
            appearance3.Image = ((object)(resources.GetObject("appearance13.Image")));
            UnderlineTool.SharedProps.AppearancesSmall.Appearance = appearance3;
            UnderlineTool.SharedProps.Caption = "&Underline";
            Colors.ReplaceableColor = System.Drawing.Color.Blue;
            Colors.SelectedColor = System.Drawing.Color.Black;
            appearance41.Image = ((object)(resources.GetObject("appearance14.Image")));
            Colors.SharedProps.AppearancesSmall.Appearance = appearance41;
            Colors.SharedProps.Caption = "&Color";
            Rectangle.Checked = true;
            appearance5.Image = ((object)(resources.GetObject("appearance15.Image")));
            Rectangle.SharedProps.AppearancesSmall.Appearance = appearance5;
            Rectangle.SharedProps.Caption = "&Rectangle";
            appearance6.Image = ((object)(resources.GetObject("appearance16.Image")));
            Ellipse.SharedProps.AppearancesSmall.Appearance = appearance6;
            Ellipse.SharedProps.Caption = "&Ellipse";
            appearance7.Image = ((object)(resources.GetObject("appearance17.Image")));
            Cloud.SharedProps.AppearancesSmall.Appearance = appearance7;
            Cloud.SharedProps.Caption = "&Cloud";
            appearance8s.Image = ((object)(resources.GetObject("appearance18.Image")));
            RoundRectangle.SharedProps.AppearancesSmall.Appearance = appearance8s;
            RoundRectangle.SharedProps.Caption = "Ro&unded Rectangle";
            Shape.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SplitButton;
            appearance9.Image = ((object)(resources.GetObject("appearance19.Image")));
            Shape.SharedProps.AppearancesSmall.Appearance = appearance9;
            Shape.SharedProps.Caption = "&Shapes";
            RectangleShape.Checked = true;
            Shape.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            RectangleShape,
            RoundRectangleShape,
            EllipseShape,
            CloudShape});
            CalloutPopup.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SplitButton;
            appearance81.Image = ((object)(resources.GetObject("appearance20.Image")));
            CalloutPopup.SharedProps.AppearancesSmall.Appearance = appearance81;
            CalloutPopup.SharedProps.Caption = "&Callout";
            NoneCallout.Checked = true;
            CalloutPopup.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            NoneCallout,
            WithLeaderCallout,
            WithArrowCallout});
            NoCallout.Checked = true;
            appearance18.Image = ((object)(resources.GetObject("appearance21.Image")));
            NoCallout.SharedProps.AppearancesSmall.Appearance = appearance18;
            NoCallout.SharedProps.Caption = "&No Leader";
            appearance19.Image = ((object)(resources.GetObject("appearance22.Image")));
            WithLeader.SharedProps.AppearancesSmall.Appearance = appearance19;
            WithLeader.SharedProps.Caption = "With &Leader";
            appearance20.Image = ((object)(resources.GetObject("appearance23.Image")));
            WithArrow.SharedProps.AppearancesSmall.Appearance = appearance20;
            WithArrow.SharedProps.Caption = "With &Arrow";
            this.FontToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            FontTool,
            FontSizeTool,
            BoldTool,
            ItalicTool,
            UnderlineTool,
            Colors,
            Rectangle,
            Ellipse,
            Cloud,
            RoundRectangle,
            Shape,
            CalloutPopup,
            NoCallout,
            WithLeader,
            WithArrow});
            this.FontToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.FontToolbarsManager_ToolClick);
            this.FontToolbarsManager.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.FontToolbarsManager_ToolValueChanged);
            // 
            // _panelContainer_Toolbars_Dock_Area_Right
            // 
            this._panelContainer_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panelContainer_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(350, 28);
            this._panelContainer_Toolbars_Dock_Area_Right.Name = "_panelContainer_Toolbars_Dock_Area_Right";
            this._panelContainer_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 124);
            this._panelContainer_Toolbars_Dock_Area_Right.ToolbarsManager = this.FontToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Top
            // 
            this._panelContainer_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panelContainer_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Top.Name = "_panelContainer_Toolbars_Dock_Area_Top";
            this._panelContainer_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(350, 28);
            this._panelContainer_Toolbars_Dock_Area_Top.ToolbarsManager = this.FontToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Bottom
            // 
            this._panelContainer_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.Gainsboro;
            this._panelContainer_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panelContainer_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 152);
            this._panelContainer_Toolbars_Dock_Area_Bottom.Name = "_panelContainer_Toolbars_Dock_Area_Bottom";
            this._panelContainer_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(350, 0);
            this._panelContainer_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.FontToolbarsManager;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            appearance1.Image = ((object)(resources.GetObject("appearance2.Image")));
            this.cancelButton.Appearance = appearance1;
            this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            appearance11.BorderColor = System.Drawing.Color.Transparent;
            this.cancelButton.HotTrackAppearance = appearance11;
            this.cancelButton.Location = new System.Drawing.Point(329, 1);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.ShowFocusRect = false;
            this.cancelButton.ShowOutline = false;
            this.cancelButton.Size = new System.Drawing.Size(16, 16);
            this.cancelButton.TabIndex = 64;
            this.cancelButton.TabStop = false;
            this.cancelButton.UseAppStyling = false;
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // drarinixButton1
            // 
            this.drarinixButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.drarinixButton1.Appearance = appearance4;
            this.drarinixButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            this.drarinixButton1.Cursor = System.Windows.Forms.Cursors.Arrow;
            appearance15.BorderColor = System.Drawing.Color.Transparent;
            this.drarinixButton1.HotTrackAppearance = appearance15;
            this.drarinixButton1.ImageSize = new System.Drawing.Size(12, 12);
            this.drarinixButton1.Location = new System.Drawing.Point(309, 1);
            this.drarinixButton1.Name = "drarinixButton1";
            this.drarinixButton1.ShowFocusRect = false;
            this.drarinixButton1.ShowOutline = false;
            this.drarinixButton1.Size = new System.Drawing.Size(16, 16);
            this.drarinixButton1.TabIndex = 113;
            this.drarinixButton1.TabStop = false;
            this.drarinixButton1.UseAppStyling = false;
            this.drarinixButton1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixButton1.Visible = false;
            // 
            // MarkUpTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.GroupBox1);
            this.Name = "MarkUpTextForm";
            this.Size = new System.Drawing.Size(349, 172);
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox1)).EndInit();
            this.GroupBox1.ResumeLayout(false);
            this.SectionViewHeaderLabel.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.panelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Expects the toolbar keyed "FontToolbar" to exist. The annotation then takes the editor
        /// font.
        /// </summary>
        private void SetDefultFontandSize()
        {
            if (FontToolbarsManager != null)
            {
                UltraToolbar toolbar = null;
                if (FontToolbarsManager.Toolbars.Exists("FontToolbar"))
                {
                    toolbar = FontToolbarsManager.Toolbars["FontToolbar"];
                }
                // Walks the tool instances on the toolbar and sets only the face and size tools.
                // Every other key falls to default.
                foreach (ToolBase toolBase in toolbar.Tools)
                {
                    switch (toolBase.Key)
                    {
                        case "Font":
                            Infragistics.Win.UltraWinToolbars.FontListTool fontTool = toolBase as FontListTool;                                                        
                            // The font list shows the editor's designer face, so the toolbar
                            // starts out matching the editor.
                            fontTool.Text = TextEditor.Font.Name;                            
                            break;
                        case "Font Size":
                            Infragistics.Win.UltraWinToolbars.ComboBoxTool sizeTool = toolBase as ComboBoxTool;      
                            // Index 2 is "12" in the value list, matching the 12 point designer
                            // font of TextEditor.
                            sizeTool.SelectedIndex = 2;                            
                            break;
                        default:
                            break;
                    }
                }                
            }
            // Runs even when the toolbar manager is null, so a new annotation starts with the
            // editor font.
            m_insertText.Font = TextEditor.Font;
        }
        /// <summary>
        /// Checks the chosen entry in the Shapes popup, copies its image onto the popup button and
        /// records the key on the annotation.
        /// </summary>
        private void OnShapesClick(string key)
        {
            PopupMenuTool popupMenuTool = null;
            if (FontToolbarsManager != null && FontToolbarsManager.Tools.Exists("Shapes"))
            {
                // If "Shapes" is some other kind of tool, the as cast gives null and the method
                // returns below.
                popupMenuTool = FontToolbarsManager.Tools["Shapes"] as PopupMenuTool;
            }
            // Without the Shapes popup nothing changes, not even MarkUpType.
            if (popupMenuTool == null)
                return;
            SetPopUpToolCheckAndUncheckState(FontToolbarsManager, key, popupMenuTool);
            ToolBase toolBase = null;
            if (FontToolbarsManager.Tools.Exists(key))
            {
                toolBase = FontToolbarsManager.Tools[key];
                UpdatePopupMenuTool(popupMenuTool, toolBase);
            }
            // The tool key is stored verbatim as MarkUpType, so renaming the shape tool keys
            // changes the stored value.
            m_insertText.MarkUpType = key;
        }
        /// <summary>
        /// Follows the same steps as OnShapesClick on the Callout popup. The difference is that the
        /// key is mapped to a MarkUpBase.CALLOUT value instead of being stored as text.
        /// </summary>
        private void OnCalloutClick(string key)
        {
            PopupMenuTool popupMenuTool = null;
            if (FontToolbarsManager != null && FontToolbarsManager.Tools.Exists("Callout"))
            {
                popupMenuTool = FontToolbarsManager.Tools["Callout"] as PopupMenuTool;
            }
            if (popupMenuTool == null)
                return;
            SetPopUpToolCheckAndUncheckState(FontToolbarsManager, key, popupMenuTool);
            ToolBase toolBase = null;
            if (FontToolbarsManager.Tools.Exists(key))
            {
                toolBase = FontToolbarsManager.Tools[key];
                UpdatePopupMenuTool(popupMenuTool, toolBase);
            }
            // A key outside these three leaves Callout unchanged.
            switch (key)
            {
                case "None":
                    m_insertText.Callout = MarkUpBase.CALLOUT.NONE;
                    break;
                case "With Leader":
                    m_insertText.Callout = MarkUpBase.CALLOUT.WITH_LEADER;
                    break;
                case "With Arrow":
                    m_insertText.Callout = MarkUpBase.CALLOUT.WITH_ARROW;
                    break;
            }
        }
        /// <summary>
        /// Gives the popup radio-style selection by setting each entry's check state through
        /// ToolbarUtility with the manager passed in.
        /// </summary>
        private void SetPopUpToolCheckAndUncheckState(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, string key, PopupMenuTool popUpMenuTool)
        {
            foreach (ToolBase toolBase in popUpMenuTool.Tools)
            {
                // Only the entry whose key matches, ignoring case, is checked, and every other
                // entry is unchecked. If no key matches, all entries end up unchecked.
                if (toolBase.Key.ToUpper().Equals(key.ToUpper()))
                {
                    ToolbarUtility.SetToolCheckState(manager, toolBase, true);
                }
                else
                {
                    ToolbarUtility.SetToolCheckState(manager, toolBase, false);
                }
            }
        }
        /// <summary>
        /// Keeps the popup button's image in step with its selected entry.
        /// </summary>
        private void UpdatePopupMenuTool(PopupMenuTool popupMenuTool, ToolBase toolBase)
        {
            if (toolBase == null)
                return;
            // The popup button takes the chosen entry's small image so that it shows the current
            // choice. If the entry has no image, the previous one stays.
            Image popupToolImage = toolBase.SharedProps.AppearancesSmall.Appearance.Image as Image;

            if (popupToolImage != null)
            {
                popupMenuTool.SharedProps.AppearancesSmall.Appearance.Image = popupToolImage;
            }
        }
        /// <summary>
        /// Used on load to show the stored choice. If toolKey is not a known tool, the check states
        /// and the image are left untouched, unlike OnShapesClick.
        /// </summary>
        private void UpdateMenuTool(string popupMenuToolKey, String toolKey)
        {
            PopupMenuTool popupMenuTool = null;
            if (FontToolbarsManager != null && FontToolbarsManager.Tools.Exists(popupMenuToolKey))
            {
                popupMenuTool = FontToolbarsManager.Tools[popupMenuToolKey] as PopupMenuTool;
            }
            if (popupMenuTool == null)
                return;
            ToolBase toolBase = null;
            if (FontToolbarsManager.Tools.Exists(toolKey))
            {
                SetPopUpToolCheckAndUncheckState(FontToolbarsManager, toolKey, popupMenuTool);
                toolBase = FontToolbarsManager.Tools[toolKey];
                UpdatePopupMenuTool(popupMenuTool, toolBase);
            }
        }
        /// <summary>
        /// Inverse of the mapping in OnCalloutClick. The strings must equal the callout tool keys,
        /// and unlisted values give "None".
        /// </summary>
        private string GetCalloutStyleKey(MarkUpBase.CALLOUT cALLOUT)
        {
            string result = "None";
            switch (cALLOUT)
            {
                case MarkUpBase.CALLOUT.NONE:
                    result = "None";
                    break;
                case MarkUpBase.CALLOUT.WITH_LEADER:
                    result = "With Leader";
                    break;
                case MarkUpBase.CALLOUT.WITH_ARROW:
                    result = "With Arrow";
                    break;
            }
            return result;
        }
        /// <summary>
        /// Maps a point size to its index in the Font Size value list (8, 10, 12, 14, 18, 24, 32).
        /// For example 14 gives 3. Any other size, such as 11 or 10.5, gives 0, which shows as 8.
        /// </summary>
        private int GetFontIndex(string sSize)
        {
            int result = 0;
            // The match is on exact text, so callers pass the size as formatted by float.ToString.
            // For example, 12f formats as "12" and gives index 2.
            switch (sSize)
            {
                case "8":
                    result = 0;
                    break;
                case "10":
                    result = 1;
                    break;
                case "12":
                    result = 2;
                    break;
                case "14":
                    result = 3;
                    break;
                case "18":
                    result = 4;
                    break;
                case "24":
                    result = 5;
                    break;
                case "32":
                    result = 6;
                    break;
            }
            return result;
        }
        /// <summary>
        /// The panel becomes a child of the image control and is brought to the front so that it is
        /// drawn above the image.
        /// </summary>
        public static void ShowMarkUpTextDialog(InsertText insertText)
        {
            // A panel that is still shown is not closed here. The field simply moves to the new
            // panel, so CloseMarkUpTextDialog then reaches only the newest one.
            m_markUpDlg = new MarkUpTextForm(insertText);
            // OnLoad runs after this add, once the panel's handle is created, so the toolbar is
            // filled only after the panel is on the image control.
            insertText.m_ImageControl.Controls.Add(m_markUpDlg);
            m_markUpDlg.BringToFront();
        }
        /// <summary>
        /// Hides, detaches and disposes the panel. A second call finds the field null and does
        /// nothing.
        /// </summary>
        public static void CloseMarkUpTextDialog()
        {
            if (m_markUpDlg != null)
            {
                // Hidden before removal and disposal so that it disappears from the image at once.
                m_markUpDlg.Hide();                                
                // The check lets the close go ahead even when the panel has already left the image
                // control's Controls.
                if (m_insertText.m_ImageControl.Controls.Contains(m_markUpDlg))
                {
                    m_insertText.m_ImageControl.Controls.Remove(m_markUpDlg);
                }
                m_markUpDlg.Dispose();
            }
            // Cleared whether or not a panel was found.
            m_markUpDlg = null;
        }
        /// <summary>
        /// Handles the style buttons and the shape and callout entries. Each click updates the
        /// editor and the annotation, and then repaints.
        /// </summary>
        private void FontToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            try
            {
                // Keys are compared exactly here, unlike the case-insensitive match in
                // SetPopUpToolCheckAndUncheckState.
                switch (e.Tool.Key)
                {
                    case "Bold":
                        // With no editor font, a new font is built from every toolbar setting
                        // instead of toggling a single style.
                        if (TextEditor.Font == null)
                        {
                            TextEditor.Font = GetCurrentFontInfo();
                        }
                        else
                        {
                            // The handler reads Checked as the state after the click, so unchecked
                            // clears the style bit and checked sets it.
                            StateButtonTool boldState = (StateButtonTool)e.Tool;
                            if (boldState.Checked == false)
                            {
                                // new Font(prototype, style) keeps the face and size and changes
                                // only the style. For example, Bold | Italic with Bold cleared
                                // gives Italic.
                                TextEditor.Font = new Font(TextEditor.Font, TextEditor.Font.Style & ~FontStyle.Bold);
                            }
                            else if (boldState.Checked == true)
                            {
                                TextEditor.Font = new Font(TextEditor.Font, TextEditor.Font.Style | FontStyle.Bold);
                            }
                        }
                        // Runs after either branch, so a successful style click leaves the
                        // annotation with the editor's font.
                        m_insertText.Font = TextEditor.Font;
                        break;
                    case "Italic":
                        if (TextEditor.Font == null)
                        {
                            TextEditor.Font = GetCurrentFontInfo();
                        }
                        else
                        {
                            StateButtonTool italicState = (StateButtonTool)e.Tool;
                            if (italicState.Checked == false)
                            {
                                // Monotype Corsiva keeps Italic even when the Italic button is
                                // unchecked. ToolValueChanged applies the same rule when this face
                                // is chosen. The name comparison ignores case.
                                if (TextEditor.Font.Name.ToLower().Equals("monotype corsiva"))
                                {
                                    TextEditor.Font = new Font(TextEditor.Font, TextEditor.Font.Style | FontStyle.Italic);
                                }
                                else
                                {
                                    TextEditor.Font = new Font(TextEditor.Font, TextEditor.Font.Style & ~FontStyle.Italic);
                                }
                            }
                            else if (italicState.Checked == true)
                            {
                                TextEditor.Font = new Font(TextEditor.Font, TextEditor.Font.Style | FontStyle.Italic);
                            }
                        }
                        m_insertText.Font = TextEditor.Font;
                        break;
                    case "Underline":
                        if (TextEditor.Font == null)
                        {
                            TextEditor.Font = GetCurrentFontInfo();
                        }
                        else
                        {
                            StateButtonTool underlineState = (StateButtonTool)e.Tool;
                            if (underlineState.Checked == false)
                            {
                                TextEditor.Font = new Font(TextEditor.Font, TextEditor.Font.Style & ~FontStyle.Underline);
                            }
                            else if (underlineState.Checked == true)
                            {
                                TextEditor.Font = new Font(TextEditor.Font, TextEditor.Font.Style | FontStyle.Underline);
                            }
                        }
                        m_insertText.Font = TextEditor.Font;
                        break;
                    // These shape keys are also the values OnShapesClick stores as MarkUpType,
                    // such as "Rounded_Rectangle".
                    case "Rectangle":
                    case "Ellipse":
                    case "Cloud":
                    case "Rounded_Rectangle":
                        OnShapesClick(e.Tool.Key);
                        break;
                    case "None":
                    case "With Leader":
                    case "With Arrow":
                        OnCalloutClick(e.Tool.Key);
                        break;
                    default:
                        break;
                }
                // The image is repainted after every click, including one that threw, so it
                // reflects whatever state was reached.
                m_insertText.m_PictureBox.Invalidate();
            }
            catch
            {
                // The exception is swallowed. A failure such as a non-numeric size in
                // GetCurrentFontInfo leaves the editor font unchanged.
                m_insertText.m_PictureBox.Invalidate();
            }
        }
        /// <summary>
        /// Handles the face, size and colour tools, which report changes through ToolValueChanged
        /// rather than ToolClick.
        /// </summary>
        private void FontToolbarsManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            try
            {
                switch (e.Tool.Key)
                { 
                    case "Font":
                        Infragistics.Win.UltraWinToolbars.FontListTool fontSelected = e.Tool as Infragistics.Win.UltraWinToolbars.FontListTool;
                        // Read from the root Italic tool, so a face change follows the current
                        // Italic button.
                        Infragistics.Win.UltraWinToolbars.StateButtonTool italicState = FontToolbarsManager.Tools["Italic"] as Infragistics.Win.UltraWinToolbars.StateButtonTool;
                        if (italicState.Checked == true)
                        {
                            // With Italic checked, the whole current style is kept, including Bold
                            // and Underline.
                            TextEditor.Font = new Font(fontSelected.Text, TextEditor.Font.Size, TextEditor.Font.Style);
                        }
                        else if (italicState.Checked == false)
                        {
                            // For example, Bold | Italic becomes Bold.
                            FontStyle italicstyle = TextEditor.Font.Style & ~FontStyle.Italic;
                            // With Italic unchecked the current style is kept without Italic,
                            // except for Monotype Corsiva, which stays italic.
                            if (fontSelected.Text.ToLower().Equals("monotype corsiva"))
                            {
                                italicstyle |= FontStyle.Italic;
                            }
                            // For example, with Bold | Italic and Italic unchecked, choosing Times
                            // New Roman gives Times New Roman Bold, while choosing Monotype
                            // Corsiva gives Bold | Italic.
                            TextEditor.Font = new Font(fontSelected.Text, TextEditor.Font.Size, italicstyle);
                        }
                        m_insertText.Font = TextEditor.Font;
                        break;
                    case "Font Size":
                        Infragistics.Win.UltraWinToolbars.ComboBoxTool sizeTool = e.Tool as Infragistics.Win.UltraWinToolbars.ComboBoxTool;
                        try
                        {
                            // float.Parse uses the current culture. Text that is not a number
                            // throws, the inner catch swallows it, and the font stays as it was.
                            // For example "18" gives an 18 point font.
                            TextEditor.Font = new Font(TextEditor.Font.Name, float.Parse(sizeTool.Text), TextEditor.Font.Style);
                            m_insertText.Font = TextEditor.Font;
                        }
                        catch
                        {
                        }
                        break;
                    case "Color":
                        Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool = e.Tool as Infragistics.Win.UltraWinToolbars.PopupColorPickerTool;
                        // The chained assignment gives the editor and the annotation the same
                        // colour.
                        m_insertText.TextColor = TextEditor.Appearance.ForeColor = popupColorPickerTool.SelectedColor;
                        break;
                }
                m_insertText.m_PictureBox.Invalidate();
            }
            catch
            {
                m_insertText.m_PictureBox.Invalidate();
            }
        }
        private void TextEditor_ValueChanged(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraTextEditor textBox;
            // sender is TextEditor, the only control that InitializeComponent wires to this
            // handler.
            textBox = sender as Infragistics.Win.UltraWinEditors.UltraTextEditor;
            // Every edit is copied to the annotation and repainted, so the image previews the text
            // as it is typed.
            m_insertText.Text = textBox.Text;
            m_insertText.m_PictureBox.Invalidate();
        }
        private void TextEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape only removes the panel. The annotation keeps whatever the handlers have
            // already written to it.
            if (e.KeyChar == (char)(int)System.Windows.Forms.Keys.Escape)
            {
                // Unlike CancelButton_Click, no ReProcessFeature call or repaint follows.
                CloseMarkUpTextDialog();
            }
        }
        /// <summary>
        /// Builds a font from the face, size and style buttons on the toolbar. A size text that is
        /// not a number makes float.Parse throw, and the caller's catch handles it.
        /// </summary>
        private Font GetCurrentFontInfo()
        {
            FontListTool fontSelected;
            ComboBoxTool sizeTool;
            StateButtonTool boldState, italicState, underlineState;
            // Styles are OR-ed onto Regular, so with nothing checked the result is Regular.
            FontStyle fontStyle = FontStyle.Regular;
            boldState = (StateButtonTool)FontToolbarsManager.Tools["Bold"];
            if (boldState.Checked == true)
            {
                fontStyle |= FontStyle.Bold;
            }
            italicState = (StateButtonTool)FontToolbarsManager.Tools["Italic"];
            if (italicState.Checked == true)
            {
                fontStyle |= FontStyle.Italic;
            }
            underlineState = (StateButtonTool)FontToolbarsManager.Tools["Underline"];
            if (underlineState.Checked == true)
            {
                fontStyle |= FontStyle.Underline;
            }
            fontSelected = (FontListTool)FontToolbarsManager.Tools["Font"];
            sizeTool = (ComboBoxTool)FontToolbarsManager.Tools["Font Size"];
            // For example, Arial, "14", Bold and Underline checked give Arial at 14 points with
            // Bold | Underline.
            return new Font(fontSelected.Text, float.Parse(sizeTool.Text), fontStyle);
        }        
        #region Control Events
        protected override void OnLoad(System.EventArgs e)
        {            
            // A non-empty text means an existing annotation is being edited, so the tools are
            // filled from it. An empty text gets the default font and size.
            if (m_insertText.Text != string.Empty)
            {
                // The stored MarkUpType is used as a Shapes tool key. An unknown key leaves the
                // popup as designed.
                UpdateMenuTool("Shapes", m_insertText.MarkUpType);
                UpdateMenuTool("Callout", GetCalloutStyleKey(m_insertText.Callout));
                // Both handlers are detached while the tools are loaded from the annotation.
                // Setting Text, SelectedIndex, Checked and SelectedColor here would otherwise run
                // them and rebuild the editor font from tools that are only partly loaded. They
                // are attached again below, before the editor itself is filled.
                FontToolbarsManager.ToolClick -= new ToolClickEventHandler(FontToolbarsManager_ToolClick);
                FontToolbarsManager.ToolValueChanged -= new ToolEventHandler(this.FontToolbarsManager_ToolValueChanged);
                // Indexing directly throws if "FontToolbar" is missing, unlike the Exists check in
                // SetDefultFontandSize.
                UltraToolbar toolbar = FontToolbarsManager.Toolbars["FontToolbar"];
                foreach (ToolBase toolBase in toolbar.Tools)
                {
                    switch (toolBase.Key)
                    {
                        case "Font":
                            FontListTool fontTool = toolBase as FontListTool;
                            fontTool.Text = m_insertText.Font.Name;
                            break;
                        case "Font Size":
                            ComboBoxTool sizeTool = toolBase as ComboBoxTool;
                            // For example, a 14 point font formats as "14" and selects index 3. An
                            // 11 point font selects index 0, shown as 8, and because the handlers
                            // are detached the annotation font does not change.
                            sizeTool.SelectedIndex = GetFontIndex(m_insertText.Font.Size.ToString());
                            break;
                        case "Bold":
                            StateButtonTool boldTool = toolBase as StateButtonTool;
                            // The Bold, Italic and Underline buttons take their states from the
                            // flags of the stored font.
                            boldTool.Checked = m_insertText.Font.Bold;
                            break;
                        case "Italic":
                            StateButtonTool italicTool = toolBase as StateButtonTool;
                            italicTool.Checked = m_insertText.Font.Italic;
                            break;
                        case "Underline":
                            StateButtonTool underlineTool = toolBase as StateButtonTool;
                            underlineTool.Checked = m_insertText.Font.Underline;
                            break;
                        case "Color":
                            PopupColorPickerTool colorTool = toolBase as PopupColorPickerTool;
                            colorTool.SelectedColor = m_insertText.TextColor;
                            break;
                        default:
                            break;
                    }
                }
                FontToolbarsManager.ToolValueChanged += new ToolEventHandler(this.FontToolbarsManager_ToolValueChanged);
                FontToolbarsManager.ToolClick += new ToolClickEventHandler(this.FontToolbarsManager_ToolClick);
                
                // Assigning Text raises ValueChanged, which writes the same text back to the
                // annotation and repaints.
                TextEditor.Text = m_insertText.Text;
                // Set directly after the tools are loaded, so the editor shows the stored font
                // exactly, even when the size list shows another value.
                TextEditor.Font = m_insertText.Font;
                TextEditor.Appearance.ForeColor = m_insertText.TextColor;
            }
            else
            {
                // For a new annotation the defaults are set, and the handlers stay attached the
                // whole time.
                SetDefultFontandSize();
            }            
            // base.OnLoad runs last, so Load subscribers see the tools and the editor already
            // filled.
            TextEditor.Focus();
            base.OnLoad(e);
        }
        /// <summary>
        /// Closing disposes this panel first. Everything after that reads only the static
        /// m_insertText, which the close leaves set.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            CloseMarkUpTextDialog();
            // The mode decides whether the result is a new annotation or an update to an existing
            // markup.
            if (m_insertText.MarkUpMode == MarkUpBase._MODETYPE.NEW)
            {
                // An empty text in insert mode only reprocesses, so no empty annotation is added.
                if (m_insertText.Text != String.Empty)
                {
                    // AddandReProcessFeature receives the whole InsertText object, including its
                    // shape key and callout.
                    m_insertText.m_ImageControl.AddandReProcessFeature(m_insertText);
                }
                else
                {
                    m_insertText.m_ImageControl.ReProcessFeature();
                }
            }
            else
            {
                // In edit mode the text, name, callout, font and colour are copied into a struct
                // and applied to the existing markup through IMarkUpList.
                MarkUpBase.MarkUpTextStruct insertText = new MarkUpBase.MarkUpTextStruct();                
                insertText.Text = m_insertText.Text;
                insertText.Name = m_insertText.Name;

                insertText.Callout = m_insertText.Callout;
                insertText.Font = m_insertText.Font;
                insertText.TextColor = m_insertText.TextColor;

                GraphicsProperties graphicsProperties = new GraphicsProperties();
                graphicsProperties.InsertText = insertText;
                // The struct reaches the image control's IMarkUpList wrapped in
                // GraphicsProperties.InsertText. MarkUpType is not among the copied fields.
                m_insertText.m_ImageControl.IMarkUpList.SetProperties(m_insertText.m_ImageControl, graphicsProperties);
            }
            m_insertText.m_PictureBox.Invalidate();
        }
        /// <summary>
        /// Also handles the close icon in the header. In insert mode the feature is reprocessed
        /// without adding the annotation.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Closing first removes the panel before any reprocess or repaint of the image.
            CloseMarkUpTextDialog();
            if (m_insertText.MarkUpMode == MarkUpBase._MODETYPE.NEW)
            {
                m_insertText.m_ImageControl.ReProcessFeature();
            }
            // In edit mode nothing is reverted here, so the annotation keeps the changes the
            // handlers wrote while the panel was open.
            m_insertText.m_PictureBox.Invalidate();                        
        }        
        #endregion Control Events
    }

}
