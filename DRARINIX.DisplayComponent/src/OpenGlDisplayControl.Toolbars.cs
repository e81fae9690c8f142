/*
 * Drives the camera toolbar, the views menu and the right-click context menu of an OpenGL CAD
 * display control, and makes bitmap snapshots of the rendered view. Clicks on navigation tools go
 * through ProcessCameraToolbarItems, which keeps one navigation tool checked and sets
 * MouseEventInterface to the matching handler from m_OperationObjList, falling back to rotation
 * when no handler exists. Clicks on views go through ProcessViewsToolbarItems, which keeps one
 * view checked, applies it and copies the chosen tool's image and caption onto the views popup.
 * GetDocumentBitMap feeds both the clipboard copy and the snapshot document, and both skip their
 * work when no bitmap can be captured. The context menu is rebuilt on every right-click, with the
 * selection items first and the camera items after them.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DRARINIX.DisplayUtility;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using System.Web;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using System.Drawing.Imaging;

#endregion

#region Class Information

/// <summary>
/// Behaves as the display control for all CAD type of files.
/// It controls all the features and the behaviour of the display control.
/// File Name   :   OpenGlDisplayControl.cs 
/// </summary>

#endregion

namespace DRARINIX.DisplayComponent
{
    public partial class OpenGlDisplayControl : DisplayControlBase, IDisplayControlBase, ICADDisplayControlBase
    {
        #region CCAD Interface

        /// <summary>
        /// Hides a fixed set of camera tools by key; "Save Current View" is also passed through
        /// SetSaveCurrentViewVisibility, the public switch for that one tool.
        /// </summary>
        public void HideCADCameraToolbar()
        {
            ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Section View", false);
            ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Isolate", false);
            ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Magnifier", false);          
          
            ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Normal To", false);
            ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Zoom To Selection", false);           
            
            ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, "SpinCenter", false);
            ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, "Save Current View", false);
          
            ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, "Model Tree", false);
            ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, "DisplayPopUpMenu", false);
            ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, "Select", false);
            ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, "FullScreen", false);
          
            SetSaveCurrentViewVisibility(false);
        }

        public void SetSaveCurrentViewVisibility(bool bShow)
        {
            ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, "Save Current View", bShow);
        }

        /// <summary>
        /// Hides every tool first, so only the listed keys end up visible; the array must not be
        /// null, and an empty array leaves every tool hidden.
        /// </summary>
        public void CustomizeCameraToolbar(string[] strToolsToAdd)
        {
            RootToolsCollection tools = cameraToolbarsManager.Tools;
            foreach (ToolBase currentTool in tools)
            {
                ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, currentTool.Key, false);
            }

            // Keys are matched case-sensitively; the break after the first match means a duplicate
            // name in the array has no extra effect, and a name that matches no tool is ignored.
            foreach (ToolBase currentTool in tools)
            {
                for (int i = 0; i < strToolsToAdd.Length; i++)
                {
                    if (String.Compare(currentTool.Key, strToolsToAdd[i]) == 0)
                    {
                        // A menu-item tool is a popup, so its child tools are shown as well;
                        // without this the popup would open with hidden entries.
                        if (currentTool.AccessibleRoleResolved == AccessibleRole.MenuItem)
                        {
                            PopupMenuTool PopUp = cameraToolbarsManager.Tools[strToolsToAdd[i]] as PopupMenuTool;
                            for (int j = 0; j < PopUp.Tools.Count; j++)
                            {
                                ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, PopUp.Tools[j].Key, true);
                            }
                        }
                        ToolbarUtility.SetToolVisibleState(cameraToolbarsManager, strToolsToAdd[i], true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only the DW subtype changes the layout; any other subtype leaves the toolbar as the
        /// category step set it.
        /// </summary>
        public void CustomizeCameraToolbar(CADDOCSUBTYPE documentSubType, ApplicationCategory category)
        {
            // This category step runs before the subtype switch, so a SUBTYPE_DW document shows
            // Copy to Clipboard and Image Markup again even in the DW category.
            if (category == ApplicationCategory.EnCAMS_APP_VERSION_DW)
            {
                ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                    "Copy to Clipboard", false);
                ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                   "Image Markup", false);
               
            }

            switch (documentSubType)
            {
                case CADDOCSUBTYPE.SUBTYPE_DW:

                    ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                        "Normal To", false);
                    
                    // With Normal To hidden, Zoom To Selection is marked first in its group so a
                    // separator still opens that group.
                    UltraToolbar cameraTool = cameraToolbarsManager.Toolbars["Camera"];
                    cameraTool.Tools["Zoom To Selection"].InstanceProps.IsFirstInGroup = true;
                    
                    ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                        "Section View", false);
                    
                    ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                       "Isolate", false);
                    
                    ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                        "Magnifier", false);
                    
                    ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                        "Copy to Clipboard", true);
                    
                    ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager,
                        "Image Markup", true);

                    break;

                
            }
           
        }

        /// <summary>
        /// Captures the current DC into a bitmap.
        /// </summary>
        /// <returns>the captured bitmap</returns>
        public Bitmap GetDocumentBitMap()
        {
            // Null is returned when the control is not hosted in a DocumentBase or has zero width
            // or height; callers check for null and then do nothing.
            if (this.ParentForm == null) return null;

            DocumentBase parentDocBase = this.ParentForm as DocumentBase;
            if (parentDocBase == null) return null;

            int width = this.Width;
            int height = this.Height;

            if (width == 0 || height == 0) return null;

            // Four bytes per pixel: a control 200 wide and 100 high needs 80,000 bytes.
            int numPixels = 4 * width * height;
            byte[] pixels = new byte[numPixels];
            // The buffer is pinned so its address stays fixed while GlUtility fills it; the handle
            // is freed right after the capture.
            GCHandle pixelsHandle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            // The display is redrawn first so the capture holds the current frame.
            RefreshDisplay();            
            Bitmap bitmap = GlUtility.GLCaptureScreen(new Point(0, 0), width, height, ref pixels, ref pixelsHandle);
            if (pixelsHandle.IsAllocated) 
                pixelsHandle.Free();
            pixels = null;
            return bitmap;
        }

        #endregion

        #region Toolbar menu event handlers

        /// <summary>
        /// Centers the camera toolbar panel horizontally near the top of the control; for a control
        /// 800 wide and a toolbar 300 wide, posX is 400 - 150 = 250 with integer division.
        /// </summary>
        private void PositionCameraToolbar()
        {
            // Positioning is skipped when the current process is named devenv.
            if (Process.GetCurrentProcess().ProcessName == "devenv")
            {
                return;
            }
            if (!m_showCameraToolbar)
            {
                return;
            }
            UltraToolbar toolbar = cameraToolbarsManager.Toolbars["Camera"];
            if (toolbar == null) return;
            int toolbarWidth   = toolbar.Width;
            int toolbarHeight = toolbar.Height;
            int posX = (this.Width / 2) - (toolbarWidth / 2);
            int posY = this.Location.Y+2;
            panelContainer.Location = new Point(posX, posY);
            panelContainer.Width = toolbar.Width;
            // The panel is one pixel taller than the toolbar, and BringToFront puts it above the
            // other child controls.
            panelContainer.Height = toolbar.Height+1;
            panelContainer.BringToFront();
        }

        /// <summary>
        /// Only state buttons are handled; any other tool type is ignored.
        /// </summary>
        private void ProcessCameraToolbarItems(ToolBase tool)
        {

            StateButtonTool stateBtnTool = tool as StateButtonTool;
            if (stateBtnTool == null)
                return;
            // COPERATION_SELECTION is the default, so keys the switch does not change, including
            // SpinCenter, end up with the selection handler.
            DRARINIXOperations operation = DRARINIXOperations.COPERATION_SELECTION;
            // An unchecked state means the user turned the tool off. Spin is re-enabled unless the
            // view is isometric, and mouse handling falls back to selection, or to rotation when
            // no selection handler is registered, with the matching button checked.
            if (!stateBtnTool.Checked)
            {
                if (m_StandardViewDir != StandardViewDirection.SVD_Isometric)
                    ToolbarUtility.SetToolEnableState(cameraToolbarsManager, "Spin", true);
                MouseEventInterface = m_OperationObjList[operation] as IMouseEvents;
                if (MouseEventInterface != null)
                    ToolbarUtility.SetToolCheckState(cameraToolbarsManager, "Select", true);
                else
                {
                    MouseEventInterface = m_OperationObjList[DRARINIXOperations.COPERATION_ROTATION] as IMouseEvents;
                    ToolbarUtility.SetToolCheckState(cameraToolbarsManager, "Rotate", true);
                }
                // Turning SpinCenter off ends the spin-center object that was created when it was
                // checked.
                if (tool.Key == "SpinCenter")
                {
                    if (m_SpinCenterObj != null)
                        m_SpinCenterObj.End();
                }
                return;
            }
            // Zoom Fit is a one-shot action, so it does not change which navigation tool is
            // checked.
            if (tool.Key != "Zoom Fit")
            {
                CheckorUnCheckCameraTools(tool.Key);
            }
            switch (tool.Key)
            {
                case "Select":
                    {
                        operation = DRARINIXOperations.COPERATION_SELECTION;
                    }
                    break;
                case "Pan":
                    {
                        operation = DRARINIXOperations.COPERATION_PAN;
                    }
                    break;
                case "Rotate":
                    {
                        operation = DRARINIXOperations.COPERATION_ROTATION;
                    }
                    break;
                case "Spin":
                    {
                        operation = DRARINIXOperations.COPERATION_SPINNING;
                    }
                    break;
                case "Zoom Window":
                    {
                        operation = DRARINIXOperations.COPERATION_ZOOM_WINDOW;
                    }
                    break;
                case "Zoom In/Out":
                    {
                        operation = DRARINIXOperations.COPERATION_ZOOM_INOUT;
                    }
                    break;
                case "Zoom Fit":
                    {
                        Fit();
                        // NedDrawDisplyNode is set before RefreshDisplay, and the button is then
                        // unchecked so Zoom Fit does not stay checked.
                        NedDrawDisplyNode = true;
                        RefreshDisplay();
                        ToolbarUtility.SetToolCheckState(cameraToolbarsManager, tool.Key, false);
                    }
                    break;
                case "SpinCenter":
                    {
                        // A new SpinCenter object is created each time the tool is checked; the
                        // previous one is ended when the tool is unchecked.
                        m_SpinCenterObj = new SpinCenter(this);
                    }
                    break;

            }
            // For Zoom Fit the current mouse handler is kept.
            if (tool.Key != "Zoom Fit")
                MouseEventInterface = m_OperationObjList[operation] as IMouseEvents;

            // An operation with no registered handler falls back to the rotation handler, and
            // Rotate is checked on the toolbar to match.
            if (MouseEventInterface == null)
            {
                MouseEventInterface = m_OperationObjList[DRARINIXOperations.COPERATION_ROTATION] as IMouseEvents;
                ToolbarUtility.SetToolCheckState(cameraToolbarsManager, "Rotate", true);
            }
        }

        public void EnableSelectTool()
        {
            ToolbarUtility.SetToolCheckState(cameraToolbarsManager, "Select", true);
        }
        /// <summary>
        /// Checks the seven navigation tools like radio buttons: only the tool whose key equals
        /// toolkey stays checked, and an unknown key unchecks all seven.
        /// </summary>
        private void CheckorUnCheckCameraTools(string toolkey)
        {
            string[] strArray = new string[]{"Select", "Pan", "Rotate",
                                       "Spin", "Zoom Window", "Zoom In/Out",
                                       "SpinCenter"};
            ToolBase tool;
            foreach (string key in strArray)
            {
                tool = cameraToolbarsManager.Tools[key];
                if (tool.Key.Equals(toolkey))
                    ToolbarUtility.SetToolCheckState(cameraToolbarsManager, tool, true);
                else
                    ToolbarUtility.SetToolCheckState(cameraToolbarsManager, tool, false);
            }
        }
        /// <summary>
        /// Select and SpinCenter are not in this list, so the result only says whether some
        /// navigation mode other than selection is checked; the loop stops at the first checked
        /// key.
        /// </summary>
        private bool IsAnyCheckedTool()
        {
            bool bChecked = false;
            string[] strArray = new string[]{"Pan", "Rotate", "Spin",
                                             "Zoom Window", "Zoom In/Out"};
            foreach (string key in strArray)
            {
                bChecked = ToolbarUtility.GetToolCheckedState(cameraToolbarsManager, key);
                if (bChecked)
                    break;
            }
            return bChecked;
        }

        /// <summary>
        /// Only state buttons from the views menu are handled.
        /// </summary>
        private void ProcessViewsToolbarItems(ToolBase tool)
        {
            StateButtonTool cbtnTool = tool as StateButtonTool;
            if (cbtnTool == null)
                return;

            // Clicking the view that is already checked unchecks it, so it is checked again and
            // the method returns; the current view stays marked and is not applied again.
            if (!cbtnTool.Checked)
            {
                ToolbarUtility.SetToolCheckState(cameraToolbarsManager, tool, true);
                return;

            }
            // Keeps the views popup radio-style: the clicked entry is checked and every other
            // checked entry is cleared.
            ToolBase viewPopup = cameraToolbarsManager.Tools["ViewsPopUpMenu"];
            PopupMenuTool popUptool = viewPopup as PopupMenuTool;
            if (popUptool != null)
            {
                for (int i = 0; i < popUptool.Tools.Count; i++)
                {
                    cbtnTool = popUptool.Tools[i] as StateButtonTool;
                    if (cbtnTool != null)
                    {
                        if (cbtnTool.Key == tool.Key)
                        {
                            if (!cbtnTool.Checked)
                                ToolbarUtility.SetToolCheckState(cameraToolbarsManager, cbtnTool.Key, true);

                        }
                        else
                        {
                            if (cbtnTool.Checked)
                                ToolbarUtility.SetToolCheckState(cameraToolbarsManager, cbtnTool.Key, false);

                        }
                    }
                }
            }
            
            // Isometric is the default, so a key the switch does not list still applies the
            // isometric view.
            StandardViewDirection viewDir = StandardViewDirection.SVD_Isometric;
            switch (tool.Key)
            {
                case "Front":
                    viewDir = StandardViewDirection.SVD_Front;
                    break;
                case "Back":
                    viewDir = StandardViewDirection.SVD_Back;
                    break;
                case "Left":
                    viewDir = StandardViewDirection.SVD_LHS;
                    break;
                case "Right":
                    viewDir = StandardViewDirection.SVD_RHS;
                    break;
                case "Top":
                    viewDir = StandardViewDirection.SVD_Top;
                    break;
                case "Bottom":
                    viewDir = StandardViewDirection.SVD_Bottom;
                    break;
                case "Isometric":
                    viewDir = StandardViewDirection.SVD_Isometric;
                    break;

            }
            // After the view is set, the model is fitted, the reset handler is armed, and the
            // popup takes the chosen view's image and tooltip before the redraw.
            SetStandardView(viewDir);
            FitWindow();
            AssignResetToolbarEvent();

            UpdatePopupMenu("ViewsPopUpMenu", tool);
            RefreshDisplay();
        }
        /// <summary>
        /// Creates the reset delegate only when none exists; ResetToolbarEvent sets it back to
        /// null, so the next view selection creates it again.
        /// </summary>
        private void AssignResetToolbarEvent()
        {
            if (resetToolbar == null)
            {
                resetToolbar = new ResetToolbarEventHandler(ResetToolbarEvent);

            }
           
        }
        /// <summary>
        /// Clears every checked entry in the views popup, so no view stays marked, and then drops
        /// the reset delegate.
        /// </summary>
        protected void ResetToolbarEvent()
        {
            ToolBase viewPopup = cameraToolbarsManager.Tools["ViewsPopUpMenu"];
            PopupMenuTool popUptool = viewPopup as PopupMenuTool;
            if (popUptool == null)
                return;
            if (popUptool.Tools == null)
                return;
            for (int i = 0; i < popUptool.Tools.Count; i++)
            {
                StateButtonTool cbtnTool = popUptool.Tools[i] as StateButtonTool;
                if (cbtnTool == null)
                    continue;
                if (cbtnTool.Checked)
                    ToolbarUtility.SetToolCheckState(cameraToolbarsManager, cbtnTool.Key, false);
            }
            resetToolbar = null;
        }
        /// <summary>
        /// Does nothing when toolKey names no tool in the manager.
        /// </summary>
        protected void InitializePopupMenu(string popupMenuKey, string toolKey)
        {
            ToolBase tool = cameraToolbarsManager.Tools[toolKey];
            if (tool == null)
                return;
            UpdatePopupMenu(popupMenuKey, tool);
        }
        /// <summary>
        /// Makes the popup button show the chosen tool: its small image, if it has one, replaces
        /// the popup image, the tool is checked, and the tooltip is the tool's caption with some
        /// characters removed.
        /// </summary>
        public void UpdatePopupMenu(string popupMenuKey,ToolBase toolBase)
        {
            ToolBase viewPopup = cameraToolbarsManager.Tools[popupMenuKey];
            PopupMenuTool popUptool = viewPopup as PopupMenuTool;
            if (popUptool != null)
            {
                Image img = toolBase.SharedProps.AppearancesSmall.Appearance.Image as Image;
                if (img != null)
                    popUptool.SharedProps.AppearancesSmall.Appearance.Image = img;
               
                ToolbarUtility.SetToolCheckState(cameraToolbarsManager, toolBase.Key, true);
                // The character class keeps word characters, '.', the range from '@' to '\' and
                // space, so a caption with a mnemonic such as "&Front" gives the tooltip "Front".
                popUptool.SharedProps.ToolTipText = System.Text.RegularExpressions.Regex.Replace(toolBase.SharedProps.Caption, @"[^\w\.@-\\ ]", "");
                
            }
        }

        #endregion

        #region Manage context menu

        /// <summary>
        /// Builds the camera part of the context menu: the display and views popups first, then the
        /// navigation tools, then Zoom Fit.
        /// </summary>
        private ToolBase[] GetCameraContextMenuTools(bool isFirstInGroup)
        {
            PopupMenuTool viewsPopup = cameraToolbarsManager.Tools["DisplayPopUpMenu"] as PopupMenuTool;
            PopupMenuTool viewsPopupMenu = cameraToolbarsManager.Tools["ViewsPopUpMenu"] as PopupMenuTool;            

            StateButtonTool panSelectionTool = new StateButtonTool("Pan");
            StateButtonTool rotateSelectionTool = new StateButtonTool("Rotate");
            StateButtonTool zoomWindowSelectionTool = new StateButtonTool("Zoom Window");
            StateButtonTool zoomInOutSelectionTool = new StateButtonTool("Zoom In/Out");
            StateButtonTool zoomFit = new StateButtonTool("Zoom Fit");

            
            // isFirstInGroup is true when selection items come before this part, which puts a
            // separator in front of it.
            viewsPopup.InstanceProps.IsFirstInGroup = isFirstInGroup;

            // Select is offered only when a navigation mode is active, either checked on the
            // toolbar or a Rotate handler, and a selection handler is registered; otherwise Pan
            // opens the tool group.
            if (IsAnyCheckedTool() || MouseEventInterface is DisplayUtility.Rotate)
            {
                if (m_OperationObjList[DRARINIXOperations.COPERATION_SELECTION] != null)
                {
                    StateButtonTool selectSelectionTool = new StateButtonTool("Select");
                    selectSelectionTool.InstanceProps.IsFirstInGroup = true;
                    return new ToolBase[] { viewsPopup, viewsPopupMenu, selectSelectionTool, panSelectionTool, rotateSelectionTool,
                                    zoomWindowSelectionTool, zoomInOutSelectionTool,zoomFit};
                }
                else
                {
                    panSelectionTool.InstanceProps.IsFirstInGroup = true;
                    return new ToolBase[] { viewsPopup, viewsPopupMenu, panSelectionTool, rotateSelectionTool,
                                    zoomWindowSelectionTool, zoomInOutSelectionTool,zoomFit};
                }
            }
            panSelectionTool.InstanceProps.IsFirstInGroup = true;
            return new ToolBase[] { viewsPopup, viewsPopupMenu, panSelectionTool, rotateSelectionTool,
                                    zoomWindowSelectionTool, zoomInOutSelectionTool,zoomFit};
        }

        #endregion

        #region Copy to Clipboard

        /// <summary>
        /// Nothing happens when no bitmap can be captured.
        /// </summary>
        private void CopyToClipboard()
        {
            Bitmap bitmap = GetDocumentBitMap();
            if (bitmap != null)
            {
                // The true argument keeps the image on the clipboard after the application exits;
                // the local bitmap is then disposed.
                Clipboard.SetDataObject(bitmap, true);
                bitmap.Dispose();
                if (DRARINIX.EnSuiteUIUtility.GeneralSettings.CommonSettings.ShowCopytoClipboardNotify)
                {
                    bool DoNotShowThisMessage;
                    DRARINIX.LorlaLio.GeneralUI.ActivateInfoMsgWnd(this.ParentForm,
                         "Copy to Clipboard", "Copy to Clipboard",
                          "The SnapShot of the current view is copied to clipboard, it can be pasted into the other applications like Microsoft paint, Microsoft Word etc.", true, out DoNotShowThisMessage);
                    // The user's "do not show" choice is stored inverted, so ticking it turns the
                    // notification off for later copies.
                    DRARINIX.EnSuiteUIUtility.GeneralSettings.CommonSettings.ShowCopytoClipboardNotify = !DoNotShowThisMessage;
                }
            }
        }

        #endregion

        #region Full Screen Snap Shot
        /// <summary>
        /// Saves the current view as a BMP in the temp folder and opens it as a new image document
        /// in the parent document.
        /// </summary>
        private void CaptureFullScreen()
        {
            Bitmap bitmap = GetDocumentBitMap();
            if (bitmap != null)
            {
                // GetDocumentBitMap returns a bitmap only when ParentForm is a DocumentBase, so
                // parentDocBase is not null here.
                DocumentBase parentDocBase = this.ParentForm as DocumentBase;
                string defTempPath = SpecialDirectories.Temp + "\\";
                String folderPath = Path.GetFullPath(defTempPath);
                string bmpPath = null;
                string strFileName = null;
                // Only the last extension is dropped, so "Part.A.dwg" gives "Part.A"; the index >
                // 0 check keeps a name whose only dot is its first character, such as ".dwg",
                // whole.
                int index = parentDocBase.DocumentName.LastIndexOf(".");
                if (index > 0)
                {
                    strFileName = parentDocBase.DocumentName.Remove(index);
                }
                else
                {
                    strFileName = parentDocBase.DocumentName;
                }
                strFileName = FileDialogs.RemoveInvalidCharacters(strFileName);
                bmpPath = folderPath + strFileName + "_Snap.bmp";
                int fileCount = 0;
                // Takes the first unused name: Part_Snap.bmp, then Part_Snap1.bmp, Part_Snap2.bmp
                // and so on.
                while (File.Exists(bmpPath))
                {
                    ++fileCount;
                    bmpPath = folderPath + strFileName + "_Snap";
                    bmpPath += fileCount.ToString();
                    bmpPath += ".bmp";
                }
                // A save error is swallowed, and the image document is still created for bmpPath.
                try
                {
                    bitmap.Save(bmpPath, ImageFormat.Bmp);
                }
                catch
                {
                }
                bitmap.Dispose();
                // The parameter array pairs the file path with the snapshot document state for
                // CreateDocument.
                object[] param = new object[] { bmpPath, DOCUMENTSTATE.DOCUMENT_SNAPSHOTIMAGE };

                IDocument doc = parentDocBase.MainApplication.CreateDocument(DOCUMENTTYPE.IMAGE, param);
                if (doc != null)
                    parentDocBase.AddDocument(doc);
                param = null;
            }
        }

        #endregion

        #region OtherSelections
        /// <summary>
        /// Switches mouse handling to the selection Picking handler and opens its other-entity
        /// dialog.
        /// </summary>
        private void OtherSelectionsClick()
        {
            Picking picking = m_OperationObjList[DRARINIXOperations.COPERATION_SELECTION] as Picking;
            MouseEventInterface = picking;
            picking.ShowOtherEntityDialog();
        }
        #endregion


        #region public properties

        /// <summary>
        /// The setter writes the field and the panel visibility in one chained assignment;
        /// PositionCameraToolbar and the right-click handler read the field.
        /// </summary>
        public bool ShowCameraToolbar
        {
            set
            {
                this.panelContainer.Visible = this.m_showCameraToolbar = value;
            }
            get
            {
                return m_showCameraToolbar;
            }
        }
        #endregion

        /// <summary>
        /// Keeps the overlays in step with the control size: a visible magnifier is resized to the
        /// whole control and positioned again, and the isolate transparency UI gets the screen
        /// point of the control's location.
        /// </summary>
        protected void OpenGlDisplayControl_SizeChanged(object sender, EventArgs arg)
        {
            UserControl openGlControl = sender as UserControl;
            if (openGlControl == null) return;
            if (m_magnifierPanel != null && m_magnifier != null && m_magnifier.Visible)
            {
                this.m_magnifier.Anchor = AnchorStyles.None;
                m_magnifier.SetMagnifierSize(openGlControl.Width, openGlControl.Height);
                PositionMagnifier();
            }
            if (m_IsolateTransparencyUI != null)
            {
                System.Drawing.Point locationOnForm = this.PointToScreen(this.Location);
                this.m_IsolateTransparencyUI.RePositionIsolateTransparencyUI(locationOnForm);
            }
        }

        /// <summary>
        /// Returns null when nothing is highlighted; otherwise OtherSelections is the first item.
        /// </summary>
        public ToolBase[] GetContextMenuTools()
        {
            if (HighlightedList == null || HighlightedList.Count < 1)
            {
                return null;
            }
            List<ToolBase> contextMenuItems = new List<ToolBase>();
            ButtonTool otherSelection = new ButtonTool("OtherSelections");
            contextMenuItems.Add(otherSelection);
            // If any highlighted item is a PMI node of the other-entities subtype, the menu holds
            // only OtherSelections.
            for (int i = 0; i < HighlightedList.Count; i++)
            {
                PMIItemNode pmiNode = HighlightedList[i].Second as PMIItemNode;
                if (pmiNode != null && pmiNode.GetEsDataSubType() == UnifiedInterop.ESDATASUBTYPE.ESDATASUBTYPE_PMI_OTHERENTITIES)
                    return contextMenuItems.ToArray();
            }            
            short docType = (CADDOCUMENT as IDocument).GetDocumentType();
            // Locate in Tree is offered for CAD3D and tessellation documents and opens a new
            // group.
            if (docType == DOCUMENTTYPE.CAD3D || docType == DOCUMENTTYPE.TESSELATION)
            {

                ButtonTool searchResult = new ButtonTool("Locate in Tree");
                searchResult.InstanceProps.IsFirstInGroup = true;
                contextMenuItems.Add(searchResult);

            }

            ButtonTool zoomTo = new ButtonTool("Zoom To Selection");
            zoomTo.CustomizedCaption = "&Zoom To";
            // When only OtherSelections comes before it, as for a point cloud, Zoom To opens the
            // group instead.
            if (docType == DOCUMENTTYPE.POINTCLOUD && contextMenuItems.Count == 1)
                zoomTo.InstanceProps.IsFirstInGroup = true;
            contextMenuItems.Add(zoomTo);

            // Isolate is added only while its toolbar tool is enabled.
            if (cameraToolbarsManager.Tools["Isolate"].SharedProps.Enabled == true)
            {
                StateButtonTool isolate = new StateButtonTool("Isolate");
                contextMenuItems.Add(isolate);
            }

            // Zoom To Selection is enabled because a highlighted selection exists to zoom to.
            ToolbarUtility.SetToolEnableState(cameraToolbarsManager, "Zoom To Selection", true);
            return contextMenuItems.ToArray();
        }

        #region Event for Camera Toolbar Context Menu

        /// <summary>
        /// A right-click shows the camera context menu, unless the camera toolbar is turned off.
        /// </summary>
        private void OpenGlDisplayControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!m_showCameraToolbar)
                {
                    return;
                }
                PopupMenuTool camToolBar = cameraToolbarsManager.Tools["Camera Context Menu"] as PopupMenuTool;
                if (camToolBar != null)
                {
                    camToolBar.AfterToolCloseup += popupMenuTool_AfterToolCloseup;
                    // The menu is cleared and rebuilt on each right-click, so it matches the
                    // current selection and the checked tools.
                    camToolBar.Tools.Clear();
                    bool isFirstInGroup = false;
                    ToolBase[] addedTools = GetContextMenuTools();
                    if (addedTools != null)
                    {
                        camToolBar.Tools.AddRange(addedTools);
                        // When selection items were added, the camera part starts with a
                        // separator.
                        isFirstInGroup = true;
                    }
                    camToolBar.Tools.AddRange(GetCameraContextMenuTools(isFirstInGroup));
                    camToolBar.ShowPopup();
                }
            }
        }

        /// <summary>
        /// Once the menu closes, restores the mouse handler held in temp and then clears temp, so
        /// that handler is restored only once.
        /// </summary>
        private void popupMenuTool_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            if (temp != null)
            {
                MouseEventInterface = temp;
                temp = null;
            }
        }

        #endregion
    }
}
