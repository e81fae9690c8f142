/*
 * Shows panes as tabs in an Infragistics tab control and keeps the current document that each
 * newly added pane receives. AddPane gets a page from the pane's GetPanel, names it after the
 * pane, and scans existing child controls for pane types. It rejects a second entity tree or a
 * second COUNT pane, passes the stored document through Temp, then adds a tab keyed by the page
 * name and selects it. RemovePane finds the tab by that same page name. SetDocument should come
 * before AddPane, because the document is handed over only when a pane is added.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTabControl;
using System.Collections;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.LorlaLio
{
    public class DRARINIXPaneContainer : UltraTabControl, IPaneContainer
    {
        /// <summary>
        /// Set by SetDocument and given to each pane only inside AddPane, so changing it later
        /// leaves panes already added with the document they got.
        /// </summary>
        private DRARINIX.EnSuiteUIUtility.IDocument pCurrentDoc;
        #region Constructor and Destructor
        public DRARINIXPaneContainer()
        {
            InitializeComponent();
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Size = new System.Drawing.Size(197, 335);
            this.Style = UltraTabControlStyle.Office2007Ribbon;
        }
        /// <summary>
        /// Undocks and drops the document reference before the designer components and the base
        /// control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Dock = System.Windows.Forms.DockStyle.None;
            pCurrentDoc = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Destructor
        /// <summary>
        /// Casts to DRARINIXBasePane, so every non-null pane added must derive from it.
        /// </summary>
        private void Temp(IPane pane)
        {
            if (pane == null) return;
           ( (DRARINIXBasePane)pane ).SetCurrentDocument(this.pCurrentDoc);
        }
        #region IPaneContainer


        public void AddPane(IPane panel)
        {
            bool tempbPane = false;
            // GetPanel must return an UltraTabPageControl, and a pane that is not a
            // DRARINIXTreeBase must be a FeatureBase, or these casts throw InvalidCastException.
            UltraTabPageControl temppanel = (UltraTabPageControl)panel.GetPanel();
            if (panel is DRARINIXTreeBase)
            {
                temppanel.Name = ((DRARINIXTreeBase)panel).Name;
            }
            else
                temppanel.Name = ((FeatureBase)panel).Name;

            // Walks Controls from last to first looking for existing panes. Finding a TREE pane
            // sets the flag. Finding a COUNT pane throws only when the incoming pane is also
            // COUNT.
            for (int Counter = this.Controls.Count; Counter > 0; --Counter)
            {

                System.Windows.Forms.Control ctrl = this.Controls[Counter - 1];

                if (ctrl is DRARINIX.EnSuiteUIUtility.IPane)
                {
                    switch (((IPane)ctrl).GetPaneType())
                    {
                        case PANETYPE.TREE:
                            {
                                if (tempbPane == false)
                                { tempbPane = true; }
                                break;
                            }
                        case PANETYPE.COUNT:
                            {
                                if (panel.GetPaneType() == PANETYPE.COUNT)
                                    throw (new Exception("The previous Pane Should have been removed by now"));
                                break;
                            }
                    }
                }
            }

            // Example: if the container already holds a TREE pane and another TREE pane arrives,
            // this throws before any tab or control is added, so the container is left unchanged.
            if (tempbPane && (panel.GetPaneType() == PANETYPE.TREE))
            {
                string strMessage = "Cannot have more than one entity tree";

                Exception mainEx = new Exception(strMessage);
                throw mainEx;
            }
            // The document is handed over before the page becomes visible, so the pane can use it
            // from the start.
            Temp(panel);

            UltraTab tab = new UltraTab();
            tab.TabPage = temppanel;
            // The tab key is the page name, and RemovePane later looks the tab up by that name.
            tab.Key = temppanel.Name;
            Infragistics.Win.Appearance ap = new Infragistics.Win.Appearance();
            ap.ImageHAlign = Infragistics.Win.HAlign.Center;
            ap.ImageVAlign = Infragistics.Win.VAlign.Middle;
            tab.Appearance = ap;
            this.Tabs.Add(tab);
            if (panel.GetPaneType() == PANETYPE.TREE)
            {
                tab.Appearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            }
            // Adding the page to Controls makes it part of the child list that later AddPane calls
            // scan.
            this.Controls.Add(temppanel);
            // Both the selected and the active tab are set to the new tab, so the pane just added
            // is the one shown.
            this.SelectedTab = this.Tabs[tab.Key];
            this.ActiveTab = this.Tabs[tab.Key];
        }

        public void RemovePane(IPane pane)
        {
            // Removing a COUNT pane clears FeatureBase's shared interaction control, whether or
            // not its tab is found below.
            if (pane.GetPaneType() == PANETYPE.COUNT)
            {
                FeatureBase.SetInteractionControl(null);
            }
            // If no tab matches the page name, nothing else is removed.
            if (this.Tabs.Exists(((UltraTabPageControl)pane.GetPanel()).Name))
            {
                UltraTab removetab = this.Tabs[((UltraTabPageControl)pane.GetPanel()).Name];
                this.Tabs.Remove(removetab);

                // The page control is removed from Controls along with its tab, so a later AddPane
                // scan no longer sees it.
                this.Controls.Remove((UltraTabPageControl)pane.GetPanel());
            }
        }

        public void SetDocument(IDocument pDoc)
        {
            pCurrentDoc = pDoc;
        }

        public IDocument GetDocument()
        {
            return (pCurrentDoc);
        }

        public System.Collections.ArrayList GetPanes()
        {
            return null;
        }
        #endregion IPaneContainer

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
