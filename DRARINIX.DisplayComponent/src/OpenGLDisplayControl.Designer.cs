using DRARINIX.LorlaLio;
using DRARINIX.DisplayUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.DisplayComponent
{
    partial class OpenGlDisplayControl 
    {
        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar Camera = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Camera");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ModelTreeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Model Tree", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool SelectTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool PanTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pan", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool RotateTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rotate", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool spinCenterTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SpinCenter", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool SpinTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Spin", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ZoomWindowTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Zoom Window", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ZoomInOutTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Zoom In/Out", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ZoomFitTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Zoom Fit", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool viewsPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewsPopUpMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool displayToolBarTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DisplayPopUpMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool CopyToClipboardTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy to Clipboard");
            Infragistics.Win.UltraWinToolbars.ButtonTool ImageMarkupTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Image Markup");
            Infragistics.Win.UltraWinToolbars.ButtonTool normalToTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Normal To");
            Infragistics.Win.UltraWinToolbars.ButtonTool zoomToSelectionTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom To Selection");
            Infragistics.Win.UltraWinToolbars.StateButtonTool isolateTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Isolate", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool magnifierTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Magnifier", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool sectionViewTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Section View", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool fullScreenTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FullScreen", "");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool pantool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pan", "");
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenGlDisplayControl));
            Infragistics.Win.UltraWinToolbars.StateButtonTool RotateTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Rotate", "");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ZoomWindowTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Zoom Window", "");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ZoomInOutTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Zoom In/Out", "");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool viewsControlContainerTool22 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("Views Control Container");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool viewsPopupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ViewsPopUpMenu");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool frontViewTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Front", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool backViewTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Back", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool leftViewTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Left", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool rightViewTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Right", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool topViewTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Top", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool bottomViewTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bottom", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool isoViewTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Isometric", "");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool savedViewsMenuTool = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("Saved Views");
            Infragistics.Win.UltraWinToolbars.ButtonTool saveCurrentViewTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Current View");
            Infragistics.Win.UltraWinToolbars.StateButtonTool frontViewTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Front", "");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool backViewTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Back", "");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool leftViewTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Left", "");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool rightViewTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Right", "");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool topViewTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Top", "");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ZoomFitTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Zoom Fit", "");
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool bottomViewTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bottom", "");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool isoViewTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Isometric", "");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool cameraContextMenutool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Camera Context Menu");
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool selectTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "");
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool imageMarkupTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Image Markup");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool shadedWithoutWireframeTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShadedWithoutWireFrame", "");
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool shadedWithWireframeTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShadedWithWireFrame", "");
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool wireframeTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("WireFrameOnly", "");
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool hiddenLineInGrayTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("WireFrameWithHiddenLineInGray", "");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool wireframeWithoutHiddenLineTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("WireFrameWithoutHiddenLine", "");
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool displayToolBarTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("DisplayPopUpMenu");
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool shadedWithoutWireframeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShadedWithoutWireFrame", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool shadedWithWireframeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShadedWithWireFrame", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool wireframeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("WireFrameOnly", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool hiddenLineInGrayTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("WireFrameWithHiddenLineInGray", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool wireframeWithoutHiddenLineTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("WireFrameWithoutHiddenLine", "");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool displayDropDwnCtrlContainer = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("DisplayDropDwnCtrlContainer");
            Infragistics.Win.UltraWinToolbars.ButtonTool copyToClipboardTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy to Clipboard");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool otherSelectionsTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OtherSelections");
            Infragistics.Win.UltraWinToolbars.ButtonTool normalToTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Normal To");
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool zoomToSelectionTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom To Selection");
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool isolateTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Isolate", "");
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool magnifierTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Magnifier", "");
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool sectionViewTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Section View", "");
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool locateInTreeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Locate in Tree");
            Infragistics.Win.UltraWinToolbars.StateButtonTool spinCenterTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SpinCenter", "");
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool saveCurrentViewTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Current View");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool savedViewsMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("Saved Views");
            Infragistics.Win.UltraWinToolbars.StateButtonTool spinTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Spin", "");
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool modelTreeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Model Tree", "");
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool fullScreenTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FullScreen", "");
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            this.cameraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panelContainer = new System.Windows.Forms.Panel();
            this._panelContainer_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolTipManager = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.CurrentViewsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.cameraToolbarsManager)).BeginInit();
            this.panelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentViewsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // cameraToolbarsManager
            // 
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
            this.cameraToolbarsManager.Appearance = appearance33;
            this.cameraToolbarsManager.DesignerFlags = 1;
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.cameraToolbarsManager.DockAreaAppearance = appearance34;
            this.cameraToolbarsManager.DockWithinContainer = this.panelContainer;
            this.cameraToolbarsManager.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.cameraToolbarsManager.LockToolbars = true;
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.cameraToolbarsManager.MenuSettings.IconAreaAppearance = appearance35;
            this.cameraToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.cameraToolbarsManager.ShowFullMenusDelay = 500;
            this.cameraToolbarsManager.ShowQuickCustomizeButton = false;
            this.cameraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            // 
            // Camera (Menu Bar)
            // 
            Camera.DockedColumn = 0;
            Camera.DockedRow = 0;
            Camera.IsMainMenuBar = true;
            Camera.IsStockToolbar = false;
            SelectTool.Checked = true;
            SelectTool.InstanceProps.IsFirstInGroup = true;
            normalToTool.InstanceProps.IsFirstInGroup = true;
            Camera.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ModelTreeTool,
            SelectTool,
            PanTool,
            RotateTool,
            spinCenterTool,
            SpinTool,
            ZoomWindowTool,
            ZoomInOutTool,
            ZoomFitTool,
            viewsPopupMenuTool,
            displayToolBarTool,
            CopyToClipboardTool,
            ImageMarkupTool,
            normalToTool,
            zoomToSelectionTool,
            isolateTool,
            magnifierTool,
            sectionViewTool,
            fullScreenTool});
            Camera.Text = "Camera";
            this.cameraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            Camera});
            // 
            // cameraToolbarsManager - Settings
            // 
            this.cameraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.cameraToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.cameraToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.cameraToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.cameraToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BorderColor = System.Drawing.Color.Transparent;
            this.cameraToolbarsManager.ToolbarSettings.Appearance = appearance11;
            this.cameraToolbarsManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance12.BackColor = System.Drawing.Color.Silver;
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            this.cameraToolbarsManager.ToolbarSettings.HotTrackAppearance = appearance12;
            // 
            // pantool
            // 
            appearance52.Image = ((object)(resources.GetObject("appearance6.Image")));
            pantool.SharedPropsInternal.AppearancesSmall.Appearance = appearance52;
            pantool.SharedPropsInternal.Caption = "&Pan";
            // 
            // RotateTool22
            // 
            appearance17.Image = ((object)(resources.GetObject("appearance7.Image")));
            RotateTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            RotateTool22.SharedPropsInternal.Caption = "&Rotate";
            // 
            // ZoomWindowTool22
            // 
            appearance23.Image = ((object)(resources.GetObject("appearance8.Image")));
            ZoomWindowTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            ZoomWindowTool22.SharedPropsInternal.Caption = "Zoom &Window";
            // 
            // ZoomInOutTool22
            // 
            appearance25.Image = ((object)(resources.GetObject("appearance9.Image")));
            ZoomInOutTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            ZoomInOutTool22.SharedPropsInternal.Caption = "Zoom &In/Out";
            // 
            // viewsControlContainerTool22
            // 
            viewsControlContainerTool22.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            viewsControlContainerTool22.SharedPropsInternal.Width = 38;
            // 
            // viewsPopupMenuTool22
            // 
            viewsPopupMenuTool22.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance29.BackColor = System.Drawing.Color.White;
            appearance29.BackColor2 = System.Drawing.Color.White;
            viewsPopupMenuTool22.Settings.Appearance = appearance29;
            appearance30.BackColor = System.Drawing.Color.Silver;
            appearance30.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            viewsPopupMenuTool22.Settings.HotTrackAppearance = appearance30;
            appearance36.BackColor = System.Drawing.Color.Silver;
            appearance36.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            appearance36.BorderColor = System.Drawing.Color.Gray;
            viewsPopupMenuTool22.Settings.PressedAppearance = appearance36;
            appearance42.Image = ((object)(resources.GetObject("appearance13.Image")));
            viewsPopupMenuTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance42;
            viewsPopupMenuTool22.SharedPropsInternal.Caption = "&Views";
            savedViewsMenuTool.InstanceProps.IsFirstInGroup = true;
            viewsPopupMenuTool22.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            frontViewTool,
            backViewTool,
            leftViewTool,
            rightViewTool,
            topViewTool,
            bottomViewTool1,
            isoViewTool,
            savedViewsMenuTool,
            saveCurrentViewTool});
            appearance43.Image = ((object)(resources.GetObject("appearance14.Image")));
            frontViewTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance43;
            frontViewTool22.SharedPropsInternal.Caption = "&Front";
            appearance44.Image = ((object)(resources.GetObject("appearance15.Image")));
            backViewTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance44;
            backViewTool22.SharedPropsInternal.Caption = "&Back";
            appearance45.Image = ((object)(resources.GetObject("appearance16.Image")));
            leftViewTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance45;
            leftViewTool22.SharedPropsInternal.Caption = "&Left";
            appearance46.Image = ((object)(resources.GetObject("appearance17.Image")));
            rightViewTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance46;
            rightViewTool22.SharedPropsInternal.Caption = "&Right";
            appearance47.Image = ((object)(resources.GetObject("appearance18.Image")));
            topViewTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance47;
            topViewTool22.SharedPropsInternal.Caption = "&Top";
            appearance48.Image = ((object)(resources.GetObject("appearance19.Image")));
            ZoomFitTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance48;
            ZoomFitTool22.SharedPropsInternal.Caption = "Zoom &Fit";
            appearance49.Image = ((object)(resources.GetObject("appearance20.Image")));
            bottomViewTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance49;
            bottomViewTool22.SharedPropsInternal.Caption = "B&ottom";
            appearance50.Image = ((object)(resources.GetObject("appearance21.Image")));
            isoViewTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance50;
            isoViewTool22.SharedPropsInternal.Caption = "&Isometric";
            appearance63.BackColor = System.Drawing.Color.Silver;
            appearance63.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance63.BackGradientStyle = Infragistics.Win.GradientStyle.GlassLeft37;
            cameraContextMenutool.Settings.HotTrackAppearance = appearance63;
            appearance66.BackColor = System.Drawing.Color.Silver;
            appearance66.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            appearance66.BorderColor = System.Drawing.Color.Gray;
            cameraContextMenutool.Settings.PressedAppearance = appearance66;
            cameraContextMenutool.SharedPropsInternal.Caption = "&Camera Context Menu";
            selectTool22.Checked = true;
            appearance67.Image = ((object)(resources.GetObject("appearance24.Image")));
            selectTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance67;
            selectTool22.SharedPropsInternal.Caption = "&Select";
            appearance68.Image = ((object)(resources.GetObject("appearance25.Image")));
            imageMarkupTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance68;
            imageMarkupTool22.SharedPropsInternal.Caption = "Image Markup";
            appearance69.Image = ((object)(resources.GetObject("appearance26.Image")));
            shadedWithoutWireframeTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance69;
            shadedWithoutWireframeTool22.SharedPropsInternal.Caption = "&Shaded Without Edges";
            appearance70.Image = ((object)(resources.GetObject("appearance27.Image")));
            shadedWithWireframeTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance70;
            shadedWithWireframeTool22.SharedPropsInternal.Caption = "Shaded With &Edges";
            appearance71.Image = ((object)(resources.GetObject("appearance28.Image")));
            wireframeTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance71;
            wireframeTool22.SharedPropsInternal.Caption = "&Wireframe";
            appearance72.Image = ((object)(resources.GetObject("appearance29.Image")));
            hiddenLineInGrayTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance72;
            hiddenLineInGrayTool22.SharedPropsInternal.Caption = "Hidden Line &Grayed";
            appearance73.Image = ((object)(resources.GetObject("appearance30.Image")));
            wireframeWithoutHiddenLineTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance73;
            wireframeWithoutHiddenLineTool22.SharedPropsInternal.Caption = "&Hidden Line Removed";
            displayToolBarTool22.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance76.BackColor = System.Drawing.Color.Silver;
            appearance76.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance76.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            displayToolBarTool22.Settings.HotTrackAppearance = appearance76;
            appearance89.BackColor = System.Drawing.Color.Silver;
            appearance89.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance89.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            appearance89.BorderColor = System.Drawing.Color.Gray;
            displayToolBarTool22.Settings.PressedAppearance = appearance89;
            appearance91.Image = ((object)(resources.GetObject("appearance33.Image")));
            displayToolBarTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance91;
            displayToolBarTool22.SharedPropsInternal.Caption = "&Display";
            displayToolBarTool22.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            displayToolBarTool22.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            shadedWithoutWireframeTool,
            shadedWithWireframeTool,
            wireframeTool,
            hiddenLineInGrayTool,
            wireframeWithoutHiddenLineTool});
            displayDropDwnCtrlContainer.SharedPropsInternal.Caption = "DisplayDropDwnCtrlContainer";
            displayDropDwnCtrlContainer.SharedPropsInternal.Width = 40;
            appearance1.Image = ((object)(resources.GetObject("appearance34.Image")));
            copyToClipboardTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            copyToClipboardTool1.SharedPropsInternal.Caption = "Copy to Clipboard";
            otherSelectionsTool1.SharedPropsInternal.Caption = "&Other Selections";
            appearance81.Image = ((object)(resources.GetObject("appearance35.Image")));
            normalToTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance81;
            normalToTool1.SharedPropsInternal.Caption = "Normal To";
            normalToTool1.SharedPropsInternal.Enabled = false;
            appearance82.Image = ((object)(resources.GetObject("appearance36.Image")));
            zoomToSelectionTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance82;
            zoomToSelectionTool1.SharedPropsInternal.Caption = "Zoom To Selection";
            zoomToSelectionTool1.SharedPropsInternal.Enabled = false;
            appearance83.Image = ((object)(resources.GetObject("appearance37.Image")));
            isolateTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance83;
            isolateTool1.SharedPropsInternal.Caption = "Isolate";
            appearance84.Image = ((object)(resources.GetObject("appearance38.Image")));
            magnifierTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance84;
            magnifierTool1.SharedPropsInternal.Caption = "Magnifier";
            magnifierTool1.SharedPropsInternal.Visible = false;
            appearance85.Image = ((object)(resources.GetObject("appearance39.Image")));
            sectionViewTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance85;
            sectionViewTool1.SharedPropsInternal.Caption = "Create Section View";
            locateInTreeTool.SharedPropsInternal.Caption = "&Locate in Tree";
            appearance86.Image = ((object)(resources.GetObject("appearance40.Image")));
            spinCenterTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance86;
            spinCenterTool1.SharedPropsInternal.Caption = "&Spin Center";
            saveCurrentViewTool1.SharedPropsInternal.Caption = "Save Current View";
            savedViewsMenuTool1.ControlName = "CurrentViewsGrid";
            savedViewsMenuTool1.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            savedViewsMenuTool1.SharedPropsInternal.Caption = "Saved Views";
            appearance87.Image = ((object)(resources.GetObject("appearance41.Image")));
            spinTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance87;
            spinTool.SharedPropsInternal.Caption = "Spin";
            appearance88.Image = ((object)(resources.GetObject("appearance42.Image")));
            modelTreeTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance88;
            modelTreeTool.SharedPropsInternal.Caption = "Model Tree";
            appearance100.Image = global::DRARINIX.DisplayComponent.Properties.Resources.Enter;
            fullScreenTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance100;
            fullScreenTool1.SharedPropsInternal.Caption = "FullScreen";
            fullScreenTool1.SharedPropsInternal.ToolTipText = "Full screen mode (F11)";
            // 
            // cameraToolbarsManager - Tools
            // 
            this.cameraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            pantool,
            RotateTool22,
            ZoomWindowTool22,
            ZoomInOutTool22,
            viewsControlContainerTool22,
            viewsPopupMenuTool22,
            frontViewTool22,
            backViewTool22,
            leftViewTool22,
            rightViewTool22,
            topViewTool22,
            ZoomFitTool22,
            bottomViewTool22,
            isoViewTool22,
            cameraContextMenutool,
            selectTool22,
            imageMarkupTool22,
            shadedWithoutWireframeTool22,
            shadedWithWireframeTool22,
            wireframeTool22,
            hiddenLineInGrayTool22,
            wireframeWithoutHiddenLineTool22,
            displayToolBarTool22,
            displayDropDwnCtrlContainer,
            copyToClipboardTool1,
            otherSelectionsTool1,
            normalToTool1,
            zoomToSelectionTool1,
            isolateTool1,
            magnifierTool1,
            sectionViewTool1,
            locateInTreeTool,
            spinCenterTool1,
            saveCurrentViewTool1,
            savedViewsMenuTool1,
            spinTool,
            modelTreeTool,
            fullScreenTool1});
            this.cameraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.cameraToolbarsManager_ToolClick);
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = System.Drawing.Color.Gainsboro;
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Left);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Right);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Bottom);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Top);
            this.panelContainer.Location = new System.Drawing.Point(16, 4);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(514, 54);
            this.panelContainer.TabIndex = 0;
            // 
            // _panelContainer_Toolbars_Dock_Area_Left
            // 
            this._panelContainer_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.Transparent;
            this._panelContainer_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panelContainer_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 93);
            this._panelContainer_Toolbars_Dock_Area_Left.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._panelContainer_Toolbars_Dock_Area_Left.Name = "_panelContainer_Toolbars_Dock_Area_Left";
            this._panelContainer_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Left.ToolbarsManager = this.cameraToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Right
            // 
            this._panelContainer_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.Transparent;
            this._panelContainer_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panelContainer_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(514, 93);
            this._panelContainer_Toolbars_Dock_Area_Right.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._panelContainer_Toolbars_Dock_Area_Right.Name = "_panelContainer_Toolbars_Dock_Area_Right";
            this._panelContainer_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Right.ToolbarsManager = this.cameraToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Bottom
            // 
            this._panelContainer_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.Transparent;
            this._panelContainer_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panelContainer_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 54);
            this._panelContainer_Toolbars_Dock_Area_Bottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._panelContainer_Toolbars_Dock_Area_Bottom.Name = "_panelContainer_Toolbars_Dock_Area_Bottom";
            this._panelContainer_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(514, 0);
            this._panelContainer_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.cameraToolbarsManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Top
            // 
            this._panelContainer_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.Transparent;
            this._panelContainer_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panelContainer_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Top.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._panelContainer_Toolbars_Dock_Area_Top.Name = "_panelContainer_Toolbars_Dock_Area_Top";
            this._panelContainer_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(514, 93);
            this._panelContainer_Toolbars_Dock_Area_Top.ToolbarsManager = this.cameraToolbarsManager;
            // 
            // toolTipManager
            // 
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTipManager.InitialDelay = 100;
            // 
            // CurrentViewsGrid
            // 
            appearance119.BackColor = System.Drawing.Color.White;
            this.CurrentViewsGrid.DisplayLayout.Appearance = appearance119;
            this.CurrentViewsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.CurrentViewsGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance106.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance106.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance106.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance106.BorderColor = System.Drawing.SystemColors.Window;
            this.CurrentViewsGrid.DisplayLayout.GroupByBox.Appearance = appearance106;
            appearance107.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CurrentViewsGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance107;
            this.CurrentViewsGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance108.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance108.BackColor2 = System.Drawing.SystemColors.Control;
            appearance108.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance108.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CurrentViewsGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance108;
            this.CurrentViewsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.CurrentViewsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.CurrentViewsGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.CurrentViewsGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.CurrentViewsGrid.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007Button;
            this.CurrentViewsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.CurrentViewsGrid.DisplayLayout.Override.CellPadding = 0;
            this.CurrentViewsGrid.DisplayLayout.Override.DefaultColWidth = 128;
            this.CurrentViewsGrid.DisplayLayout.Override.DefaultRowHeight = 29;
            this.CurrentViewsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.CurrentViewsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.CurrentViewsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.CurrentViewsGrid.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.WindowsVista;
            this.CurrentViewsGrid.DisplayLayout.Override.SelectedAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.CurrentViewsGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.CurrentViewsGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance109.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CurrentViewsGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance109;
            this.CurrentViewsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.CurrentViewsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.CurrentViewsGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.CurrentViewsGrid.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentViewsGrid.Location = new System.Drawing.Point(431, 265);
            this.CurrentViewsGrid.Name = "CurrentViewsGrid";
            this.CurrentViewsGrid.Size = new System.Drawing.Size(160, 62);
            this.CurrentViewsGrid.TabIndex = 1;
            this.CurrentViewsGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CurrentViewsGrid_InitializeLayout);
            this.CurrentViewsGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.CurrentViewsGrid_ClickCellButton);
            this.CurrentViewsGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.CurrentViewsGrid_ClickCell);
            // 
            // OpenGlDisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.CurrentViewsGrid);
            this.Controls.Add(this.panelContainer);
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "OpenGlDisplayControl";
            this.Size = new System.Drawing.Size(594, 388);
            this.Load += new System.EventHandler(this.OpenGlDisplayControl_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OpenGlDisplayControl_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.cameraToolbarsManager)).EndInit();
            this.panelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentViewsGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
