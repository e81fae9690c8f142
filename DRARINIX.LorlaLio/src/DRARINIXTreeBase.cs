using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTree;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Dockable pane whose panel1 holds one DRARINIXColumnTree filling it.
    /// </summary>
    public class DRARINIXTreeBase : DRARINIXBasePane, IPane
    {

        private System.ComponentModel.IContainer components = null;
        private DRARINIXColumnTree m_columnTree;

        #region Constructors

        public DRARINIXTreeBase()
        {
	        InitializeComponent();
            // The designer sets OutlookExpress, but this resets it to Standard, so a new pane is a
            // plain tree until UseColumnTree is set to true.
            m_columnTree.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Standard;
        }

        #endregion

        #region IPane

        /// <summary>
        /// Get the type of the pane.
        /// </summary>
        /// <returns></returns>
        public new PANETYPE GetPaneType()
        {
            // Because this class lists IPane itself, calls through IPane resolve to these new
            // members and not to hidden base ones.
            return PANETYPE.TREE;
        }

        /// <summary>
        /// Called when you activate the pane. 
        /// </summary>
        public new void PaneAdded()
        {
        }

        /// <summary>
        /// This method is called when the pane is removig. Unsave data should check if they have
        /// unsaved data and give user an opportunity to save.
        /// </summary>
        public new  void PaneRemoved()
        {
        }

        /// <summary>
        /// Gets the panel to display
        /// </summary>
        /// <returns></returns>
        public new  Panel GetPanel()
        {
            // panel1 comes from DRARINIXBasePane and contains the tree.
            return panel1;
        }

        /// <summary>
        /// Gets the contrl
        /// </summary>
        /// <returns></returns>
        public new  Control GetControl()
        {
            // No separate control is given; the content is reached through GetPanel.
            return null;
        }

        /// <summary>
        /// Gets the icon image for the DockableControlPane
        /// </summary>
        /// <returns></returns>
        public new  Image GetIcon()
        {
            // Each call reads the file into a new Bitmap that the caller owns and should dispose.
            // The constructor throws if the file cannot be read.
            return new Bitmap(Application.StartupPath + ".\\Images\\Tree.png");
        }

        /// <summary>
        /// Gets the caption
        /// </summary>
        /// <returns></returns>
        public new  String GetText()
        {
            return "";
        }
        #endregion

        /// <summary>
        /// Write-only. True gives the OutlookExpress view and false gives Standard.
        /// </summary>
        public bool UseColumnTree
        {
            set
            {
                if (value)
                {
                    m_columnTree.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.OutlookExpress;
                }
                else
                {
                    m_columnTree.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Standard;
                }
            }
        }

        public IEntityTree TreeControl
        {
            get
            {
                return m_columnTree;
            }
        }

        #region Clean up any resources being used.

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #endregion

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.Override _Override1 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.m_columnTree = new DRARINIXColumnTree();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_columnTree)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_columnTree);
			// 
			// m_columnTree
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.m_columnTree.Appearance = appearance1;
			this.m_columnTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.m_columnTree.ColumnSettings.AutoFitColumns = Infragistics.Win.UltraWinTree.AutoFitColumns.None;
			this.m_columnTree.ColumnSettings.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.m_columnTree.ColumnSettings.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
			this.m_columnTree.ColumnSettings.TabNavigation = Infragistics.Win.UltraWinTree.TabNavigation.NextControl;
			this.m_columnTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_columnTree.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.m_columnTree.Location = new System.Drawing.Point(0, 0);
			this.m_columnTree.Name = "m_columnTree";
			this.m_columnTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
			appearance3.BackColor = System.Drawing.SystemColors.ActiveCaption;
			appearance3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			_Override1.ActiveNodeAppearance = appearance3;
			_Override1.HotTracking = Infragistics.Win.DefaultableBoolean.True;
			appearance2.BackColor = System.Drawing.Color.Silver;
			appearance2.ForeColor = System.Drawing.Color.Black;
			_Override1.HotTrackingNodeAppearance = appearance2;
			_Override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.m_columnTree.Override = _Override1;
			this.m_columnTree.Size = new System.Drawing.Size(200, 305);
			this.m_columnTree.TabIndex = 0;
			this.m_columnTree.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.OutlookExpress;
			// 
			// DRARINIXTreeBase
			// 
			this.Name = "DRARINIXTreeBase";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_columnTree)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion
    }
}
