/*
 * Wraps an Infragistics dock manager as a pane container. AddPane takes an IPane's control,
 * caption text and icon and wraps them in an unpinned, non-closable dockable pane with fixed
 * colors and fonts. It adds that pane to one left-docked tabbed area, which is created on first
 * use and reused afterwards. GetPanes reads the hosted controls back from the manager's control
 * panes. RemovePane only calls PaneRemoved on the pane; it does not take it out of any dock area.
 */
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using System.Drawing;
using Infragistics.Win.UltraWinDock;
using System.Collections;
using System.ComponentModel;
namespace DRARINIX.LorlaLio
{
    public class DRARINIXControlPane : Infragistics.Win.UltraWinDock.UltraDockManager, IPaneContainer
    {
        private System.ComponentModel.IContainer components;
        public DRARINIXControlPane()
        {
            this.InitializeComponent();
        }
        #region IControlPane Members

        public void AddPane(IPane pane)
        {
            if (pane == null)
                return;

            // When no dock area exists, a new left-docked area with tab-group children is built.
            // Otherwise every pane goes into the first existing area, so all added panes share one
            // tab group.
            DockAreaPane paneToAdd = null;
            if(this.DockAreas.Count == 0)
            {
                paneToAdd = new DockAreaPane(DockedLocation.DockedLeft);
                paneToAdd.ChildPaneStyle = ChildPaneStyle.TabGroup;
            }
            else if (this.DockAreas.Count > 0)
            {
                paneToAdd =  this.DockAreas[0];
            }
            DockableControlPane portPropertyPane = new DockableControlPane();

            //Add custom controls
            portPropertyPane.Control = pane.GetControl();
            // The flyout width comes from the hosted control's original bounds, so an unpinned
            // pane flies out at the control's own width.
            portPropertyPane.FlyoutSize = new Size(portPropertyPane.OriginalControlBounds.Width, -1);
            // Unpinned panes collapse to a tab at the area's edge. With the Flyout hover action
            // set at the end of this method, hovering over that tab shows the pane.
            portPropertyPane.Pinned = false;
            portPropertyPane.Size = new Size(100, 100);

            portPropertyPane.Text = pane.GetText();
            portPropertyPane.Settings.TabAppearance.BackColor = Color.White;
            portPropertyPane.Settings.TabAppearance.BackColor2 = Color.White;
            portPropertyPane.Settings.HotTrackingTabAppearance.BackColor = Color.FromArgb(255, 224, 120);
            portPropertyPane.Settings.HotTrackingTabAppearance.BackColor2 = Color.FromArgb(255, 224, 120);
            portPropertyPane.Settings.CaptionAppearance.BackColor = Color.FromArgb(235, 235, 235);
            portPropertyPane.Settings.CaptionAppearance.BackColor2 = Color.FromArgb(235, 235, 235);
            portPropertyPane.Settings.CaptionAppearance.ForeColor = Color.Black;
            portPropertyPane.Settings.CaptionAppearance.FontData.Name = "Segoe UI Semibold";
            portPropertyPane.Settings.CaptionAppearance.FontData.SizeInPoints = 10f;



            portPropertyPane.Settings.ActiveCaptionAppearance.BackColor = Color.FromArgb(235, 235, 235);
            portPropertyPane.Settings.ActiveCaptionAppearance.BackColor2 = Color.FromArgb(235, 235, 235);
            portPropertyPane.Settings.ActiveCaptionAppearance.ForeColor = Color.Black;
            portPropertyPane.Settings.ActiveCaptionAppearance.FontData.Name = "Segoe UI Semibold";
            portPropertyPane.Settings.ActiveCaptionAppearance.FontData.SizeInPoints = 10f;




            portPropertyPane.Settings.TabAppearance.Image = pane.GetIcon();
            // The tab text is emptied so the tab shows only the icon, centered by the alignments
            // that follow. The caption still shows the text from pane.GetText().
            portPropertyPane.TextTab = string.Empty;
            portPropertyPane.Settings.TabAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            portPropertyPane.Settings.TabAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            portPropertyPane.Settings.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;

            // The close button is disabled, so a user cannot close a pane from the UI.
            portPropertyPane.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;

            paneToAdd.Panes.Add(portPropertyPane);

            // We retrieve the area docked to the left and set its size
            paneToAdd.Size = new Size(portPropertyPane.OriginalControlBounds.Width, portPropertyPane.OriginalControlBounds.Height);

            // The count is still zero here only when the area was created above, because it has
            // not been added yet. A reused first area is therefore not added a second time.
            if (this.DockAreas.Count == 0)
                this.DockAreas.Add(paneToAdd);
            this.UnpinnedTabHoverAction = UnpinnedTabHoverAction.Flyout;
          
        }

        public void RemovePane(IPane pane)
        {
            if (pane != null)
                pane.PaneRemoved();

        }

        /// <summary>
        /// Builds a new list with the Control of each pane in ControlPanes.All, so callers get the
        /// hosted controls rather than the dockable pane wrappers.
        /// </summary>
        public ArrayList GetPanes()
        {
            ArrayList listControls = new ArrayList();
            foreach (object obj in this.ControlPanes.All)
            {
                DockableControlPane dockableControlPane = obj as DockableControlPane;
                listControls.Add(dockableControlPane.Control);
            }

            return listControls;
        }
        #endregion
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// DockAreas is disposed on every call, whatever the disposing flag. The designer container
        /// is released only when disposing is true, and it is then set to null so a repeated call
        /// skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.DockAreas.Dispose();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
