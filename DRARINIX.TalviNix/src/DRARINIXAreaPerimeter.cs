/*
 * Shows the surface area and perimeter of one picked face in a small grid inside a feature panel.
 * Initialize sets a face-only pick filter and caches the document's display conversion factor and
 * precision. PickedEntity stores the face id and tree node, switches from the prompt tab to the
 * grid tab, and computes the values through PsUtility. The values pass through a string dictionary
 * into a DataTable bound to the grid, and the context menu copies rows from the grid as "Property
 * : Value" text. ReDraw recomputes only when the cached factor or precision no longer match the
 * document, and End clears the stored selection.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Windows.Forms;
using System.Data;
using DRARINIX.EnSuiteUIUtility;

using DRARINIX.Drivers;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;

using PLMComponents.Parasolid;
using PK_ = PLMComponents.Parasolid.PK_;
using Infragistics.Win.UltraWinGrid;

namespace DRARINIX.TalviNix
{
	/// <summary>
	/// Summary description for AreaPerimeter.
	/// </summary>
	public class DRARINIXAreaPerimeter : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Backing store for the grid, with a Property and a Value column; SetInfotoGrid replaces
		/// all of its rows on each computation.
		/// </summary>
		System.Data.DataTable AreaPerimeterTable = new System.Data.DataTable("AreaPerimeter Table");
		DRARINIXTreeNode m_SelectedNode = null;
		/// <summary>
		/// Id of the last picked face, set in PickedEntity and read by
		/// ShowEntityNodeFaceProperties; End resets it to 0.
		/// </summary>
		int m_psID = 0;
		/// <summary>
		/// Display factor and precision as they were last applied; ReDraw compares them with the
		/// document to decide whether the grid is stale.
		/// </summary>
		double  m_dLinearConvFactor;
		int m_iDocumentPrecession;
		private System.Windows.Forms.ContextMenuStrip gridContextMenu;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private DRARINIX.LorlaLio.DRARINIXTabControl AreaPerimeterTabCtrl;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		internal Infragistics.Win.UltraWinGrid.UltraGrid AreaPerimeterGrid;
		private DRARINIX.LorlaLio.DRARINIXLabel AreaPerimeterLabel;

		public DRARINIXAreaPerimeter(): base()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because AreaPerimeterGrid is created there.
			InitializeGrid();
		} 

		private void InitializeGrid()
		{
			AreaPerimeterTable.Columns.Add( "Property" );
			AreaPerimeterTable.Columns.Add( "Value" );
			DataSet ds = new DataSet();
			ds.Tables.Add ( AreaPerimeterTable ) ;
			// Binding the DataSet lets rows added to AreaPerimeterTable appear in the grid without
			// further calls.
			AreaPerimeterGrid.DataSource = ds;
		}

		#region IFeatureUI Members

		public string GetFeatureName()
		{
			return "DRARINIXAreaPerimeter";
		}

		public string GetFeatureType()
		{
			return "DRARINIXAreaPerimeter";
		}

		public string GetDisplayTitle()
		{
			return "Area / Perimeter";
		}

		public bool HasUI()
		{
			return true;
		}

		public bool IsFeatureUIDocked()
		{
			return false;
		}

		public int GetFeatureUIHeight()
		{
			return 42;
		}

		public void ReDraw()
		{
			// If, for example, the document precision changes from 2 to 3, both caches are updated
			// and the grid is rebuilt. The caches are set before the recompute because
			// PopulateDictonaryWithAreaAndPerimeter reads these fields, not the document.
			if (m_iDocumentPrecession != CADDocument.GetDocumentPrecession() || m_dLinearConvFactor != CADDocument.GetDisplayConverFactor())
			{
				m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
				m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
				// compute done to selected Face and populate the Grid
				ComputePropertyforselectedface();
			}
		}

		public void Redraw_CoreProfile()
		{
			ReDraw();
		}

		public void Initialize() 
		{
			this.Dock = DockStyle.Fill;
			// Restricts picking to faces, so PickedEntity receives face ids.
			SetPickFilter( (int)PICKFILTER.FACE );
			m_SelectedNode = null;
			m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
			m_iDocumentPrecession  = CADDocument.GetDocumentPrecession();
		}

		public void End()
		{
			ClearFeatureDisplayNode();
			m_SelectedNode = null;
			// set psid to zero
			m_psID = 0;
		}

		/// <summary>
		/// Clears highlight and selection and returns to the prompt tab (index 0); m_SelectedNode
		/// and m_psID keep their values.
		/// </summary>
		public bool OnTreeNodeSelected(object sender, DRARINIX.EnSuiteUIUtility.ITreeItem node)
		{
			//We might be leaving a feature whose display has been highlighted.
			//Clear this now, so that the highlight goes.
			CADDocument.ClearHighLightedEntities();
			//
			//Clear a previous selection.
			//
			CADDocument.ClearSelectedEntities();
			//
			//Clear the user text label, and show the area/perimeter grid
			//
			AreaPerimeterTabCtrl.SelectedTab = AreaPerimeterTabCtrl.Tabs[0];
			return true;
		}

		public void OnTreeLostFocus()
		{

		}
		#endregion

		#region ICADFeature Members

		OnPickSelected DRARINIX.EnSuiteUIUtility.ICADFeature.pickProperty
		{
			get
			{
				return new OnPickSelected( PickedEntity );
			}
		}

		OnPickValidate DRARINIX.EnSuiteUIUtility.ICADFeature.PickValidate
		{
			get
			{
				return new OnPickValidate( PickedEntityValidate );
			}
		}

		 OnPickMouseMove DRARINIX.EnSuiteUIUtility.ICADFeature.pickMouseMoveProperty
		{
			get
			{
				return new OnPickMouseMove( PickMouseMoveEntities );
			}
		}

		/// <summary>
		/// Reads only the first picked entry, whose First is the face id and whose Second is its
		/// tree node. With no picks, m_SelectedNode stays null and the prompt tab is shown, while
		/// m_psID keeps its previous value. Always returns false.
		/// </summary>
		public bool PickedEntity(PickEventArgs e)
		{
			m_SelectedNode = null;
			if ( m_featureDisplayNode == null )
				CreateFeatureDisplayNode();
			if( e.PsIDs.Count > 0 )
			{
				int nPsID = (int)((System.Web.UI.Pair)e.PsIDs[0]).First;
				m_SelectedNode = (DRARINIXTreeNode)((System.Web.UI.Pair)e.PsIDs[0]).Second;
				m_psID = nPsID;
				AreaPerimeterTabCtrl.SelectedTab = AreaPerimeterTabCtrl.Tabs[1];
			    // Runs after m_psID is stored, because the property query reads that field.
			    ComputePropertyforselectedface();
			}
			//If we didn't pick a face, set the user text label prompt back, and
			//bring it to the front.
			else
			{
				AreaPerimeterTabCtrl.SelectedTab = AreaPerimeterTabCtrl.Tabs[0];
			}
			return false;
		}

		/// <summary>
		/// Recomputes only for entity nodes; any other node type leaves the grid as it was.
		/// </summary>
		private void ComputePropertyforselectedface()
		{
			if( m_SelectedNode == null )
			{
				return;
			}
			if ( m_SelectedNode.GetNodeType() == UnifiedInterop.NODETYPE.ENTITY_NODE )
			{
				ShowEntityNodeFaceProperties();
			}
		}

		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CellsCollection selectedCC = null;
			// Uses the active row of band 0; with no active row, nothing is copied.
			UltraGridRow activeRow = this.AreaPerimeterGrid.DisplayLayout.Bands[0].Layout.ActiveRow;
			if(activeRow != null)
			{
				selectedCC = activeRow.Cells;
			}

			if(selectedCC != null)
			{
				// Column 0 holds the property name and column 1 the formatted value, so the
				// clipboard gets one "Property : Value" line.
				Clipboard.SetText(string.Format("{0} : {1}", selectedCC[0].Text, selectedCC[1].Text),
					TextDataFormat.Text);
			}
		}

		private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			
			RowsCollection myRC = null;
			myRC = this.AreaPerimeterGrid.DisplayLayout.Bands[0].Layout.Rows;

			if(myRC == null)
				return;

			StringBuilder sbClip = new StringBuilder();
			// Builds one line per grid row in display order; an empty grid leaves the builder
			// empty, and the clipboard is not touched.
			foreach(UltraGridRow item in myRC)
			{
				CellsCollection subCC = item.Cells;
				if(subCC != null)
				{
					sbClip.AppendLine(string.Format("{0} : {1}", subCC[0].Text , subCC[1].Text));
				}
			}

			if(!string.IsNullOrEmpty(sbClip.ToString()))
			{
				Clipboard.SetText(sbClip.ToString(),
					TextDataFormat.Text);

			}
		}
		/// <summary>
		/// Function to get and show the properties/attributes
		/// on the selected face
		/// </summary>
		private void ShowEntityNodeFaceProperties()
		{
			PK_.Unsafe.CLASS_t classType = default(PK_.Unsafe.CLASS_t);
			// Output buffers for a single face: one value each for amount, moments and periphery,
			// three for the centroid and nine for the inertia matrix. Only amountArray and
			// periphery are shown.
			double[] amountArray = new double[1];
			double[] moments = new double[1];
			double[] centroid = new double[3];
			double[] shell_inertia = new double[9];
			double[] periphery = new double[1];
			PK_.Unsafe.TOPOL_t[] face_id = new PK_.Unsafe.TOPOL_t[1];
			face_id[0] = (PK_.Unsafe.TOPOL_t)m_psID;
			// On failure the method returns before touching the grid, so the previous face's
			// values stay visible.
			if ( ! PsUtility.GetTopologicalBodyProperties( 1, face_id, ref amountArray, ref moments, ref centroid, ref shell_inertia, ref periphery, ref classType ) )
			{
				return;
			}
			//
			// fill the Key Value Pair into geometry info
			//
			Dictionary<string, string> geomInfo = new Dictionary<string,string>();
			// amountArray[0] is passed as the area and periphery[0] as the perimeter, both still
			// in document units before conversion.
			PopulateDictonaryWithAreaAndPerimeter( amountArray[0], periphery[0], ref geomInfo );
			//
			// show face properties to the user in grid
			//
			SetInfotoGrid( geomInfo );
			geomInfo.Clear();
			geomInfo = null;
			face_id = null;
			amountArray = null;
			periphery = null;
		}

		private void PopulateDictonaryWithAreaAndPerimeter( double amount, double periphery, ref Dictionary< string, string > faceData )
		{
			string strDisplayUnit = CADDocument.GetDocumentDisplayUnitAsString();
			//
			// Area information
			//
			string strAmount = "";
			// Area scales by the square of the linear factor: an amount of 2.0 with a factor of 10
			// becomes 200, rounded to the document precision.
			strAmount = UnitConvert.GetRoundedValueAsString( (amount * Math.Pow( m_dLinearConvFactor, 2 )), m_iDocumentPrecession ) + " square " + strDisplayUnit;
			// Dictionary.Add throws on a duplicate key, so the caller must pass an empty
			// dictionary, as ShowEntityNodeFaceProperties does.
			faceData.Add( "Surface Area", strAmount );
			//
			// Perimeter information
			//
			string str_Perimeter;
			// Perimeter scales linearly: 8 with a factor of 10 gives 80.
			periphery *= m_dLinearConvFactor;
			str_Perimeter = UnitConvert.GetRoundedValueAsString(periphery, m_iDocumentPrecession) + " " + strDisplayUnit;
			faceData.Add( "Perimeter", str_Perimeter );
		}
		/// <summary>
		/// Pick mouse event handler
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public bool PickMouseMoveEntities(PickEventArgs e)
		{
			// Mouse movement during picking is ignored; false is returned in every case.
			return false;
		}


		/// <summary>
		/// Function to update the input Grid with new face properties values
		/// </summary>
		/// <param name="geomInfoList">Key Value pair of face info</param>
		public void SetInfotoGrid(Dictionary<string, string> geomInfoList)
		{
			// Clearing first makes each pick replace the previous rows instead of appending to
			// them; new rows follow the dictionary's enumeration order.
			AreaPerimeterTable.Rows.Clear();
			foreach (KeyValuePair<string, string> kVPair in geomInfoList)
			{
				DataRow row = AreaPerimeterTable.NewRow();
				row[AreaPerimeterTable.Columns["Property"]] = kVPair.Key;
				row[AreaPerimeterTable.Columns["Value"]] = kVPair.Value;         
				AreaPerimeterTable.Rows.Add(row);				
			}
		}

		/// <summary>
		/// Makes both columns read-only and unsortable, hides the column headers, and turns a cell
		/// click into a single-row selection.
		/// </summary>
		private void AreaPerimeterGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.None;			
			e.Layout.Bands[0].Columns[0].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			e.Layout.Bands[0].Columns[0].Width = 100;
			e.Layout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
			e.Layout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
			e.Layout.Bands[0].Columns[1].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			e.Layout.Bands[0].ColHeadersVisible = false;

			e.Layout.Override.SelectTypeRow = SelectType.Single;
			e.Layout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
			e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			
			// A transparent active row with black text keeps the clicked row from being
			// highlighted over the white cells.
			e.Layout.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.Transparent;
			e.Layout.Override.ActiveRowAppearance.BackColor2 = System.Drawing.Color.Transparent;
			e.Layout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.Black;
			e.Layout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
		}

		#endregion 
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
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
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXAreaPerimeter));
			Infragistics.Win.UltraWinTabControl.UltraTab tab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.AreaPerimeterLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.AreaPerimeterGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AreaPerimeterTabCtrl = new DRARINIX.LorlaLio.DRARINIXTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.myDialog.ClientArea.SuspendLayout();
			this.myDialog.SuspendLayout();
			this.ultraTabPageControl1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AreaPerimeterGrid)).BeginInit();
			this.gridContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AreaPerimeterTabCtrl)).BeginInit();
			this.AreaPerimeterTabCtrl.SuspendLayout();
			this.SuspendLayout();
			// 
			// myDialog.ClientArea
			// 
			this.myDialog.ClientArea.Controls.Add(this.AreaPerimeterTabCtrl);
			// 
			// myDialog
			// 
			this.myDialog.Size = new System.Drawing.Size(208, 45);
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(284, 1);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(299, 1);
			// 
			// helpButton
			// 
			this.helpButton.Location = new System.Drawing.Point(61, 0);
			this.helpButton.Visible = false;
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.AreaPerimeterLabel);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(205, 42);
			// 
			// AreaPerimeterLabel
			// 
			appearance10.ForeColor = System.Drawing.Color.Gray;
			appearance10.TextHAlignAsString = "Center";
			appearance10.TextVAlignAsString = "Middle";
			this.AreaPerimeterLabel.Appearance = appearance10;
			this.AreaPerimeterLabel.Location = new System.Drawing.Point(0, 0);
			this.AreaPerimeterLabel.Name = "AreaPerimeterLabel";
			this.AreaPerimeterLabel.Size = new System.Drawing.Size(204, 42);
			this.AreaPerimeterLabel.TabIndex = 0;
			this.AreaPerimeterLabel.Text = "Select a face";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.AreaPerimeterGrid);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(205, 42);
			// 
			// AreaPerimeterGrid
			// 
			this.AreaPerimeterGrid.ContextMenuStrip = this.gridContextMenu;
			appearance2.BackColor = System.Drawing.Color.White;
			this.AreaPerimeterGrid.DisplayLayout.Appearance = appearance2;
			this.AreaPerimeterGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
			ultraGridBand3.Override.CellAppearance = appearance16;
			appearance3.ForeColor = System.Drawing.Color.Azure;
			ultraGridBand3.Override.HeaderAppearance = appearance3;
			this.AreaPerimeterGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
			this.AreaPerimeterGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
			this.AreaPerimeterGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.AreaPerimeterGrid.DisplayLayout.MaxRowScrollRegions = 1;
			appearance8.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.AreaPerimeterGrid.DisplayLayout.Override.ActiveCellAppearance = appearance8;
			appearance1.BackColor = System.Drawing.SystemColors.Highlight;
			appearance1.ForeColor = System.Drawing.Color.White;
			this.AreaPerimeterGrid.DisplayLayout.Override.ActiveRowAppearance = appearance1;
			this.AreaPerimeterGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.AreaPerimeterGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.AreaPerimeterGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.AreaPerimeterGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance11.BackColor = System.Drawing.Color.White;
			appearance11.BackColor2 = System.Drawing.Color.White;
			appearance11.FontData.BoldAsString = "False";
			appearance11.FontData.Name = "Tahoma";
			appearance11.FontData.SizeInPoints = 8F;
			this.AreaPerimeterGrid.DisplayLayout.Override.CellAppearance = appearance11;
			this.AreaPerimeterGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
			appearance13.BackColor = System.Drawing.Color.SlateGray;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance13.BorderColor = System.Drawing.Color.Snow;
			appearance13.FontData.BoldAsString = "True";
			appearance13.FontData.Name = "Tahoma";
			appearance13.FontData.SizeInPoints = 8F;
			appearance13.ForeColor = System.Drawing.Color.White;
			appearance13.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.AreaPerimeterGrid.DisplayLayout.Override.HeaderAppearance = appearance13;
			this.AreaPerimeterGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance14.BackColor = System.Drawing.Color.Transparent;
			appearance14.BackColor2 = System.Drawing.Color.Transparent;
			appearance14.FontData.BoldAsString = "True";
			appearance14.FontData.Name = "Tahoma";
			this.AreaPerimeterGrid.DisplayLayout.Override.RowAppearance = appearance14;
			this.AreaPerimeterGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.AreaPerimeterGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.AreaPerimeterGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.AreaPerimeterGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.AreaPerimeterGrid.Location = new System.Drawing.Point(-1, 0);
			this.AreaPerimeterGrid.Margin = new System.Windows.Forms.Padding(0);
			this.AreaPerimeterGrid.Name = "AreaPerimeterGrid";
			this.AreaPerimeterGrid.Size = new System.Drawing.Size(207, 42);
			this.AreaPerimeterGrid.TabIndex = 99;
			this.AreaPerimeterGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.AreaPerimeterGrid_InitializeLayout);
			// 
			// gridContextMenu
			// 
			this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.copyAllToolStripMenuItem});
			this.gridContextMenu.Name = "contextMenuStrip1";
			this.gridContextMenu.Size = new System.Drawing.Size(127, 60);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
			this.copyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(126, 28);
			this.copyToolStripMenuItem.Text = "&Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// copyAllToolStripMenuItem
			// 
			this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
			this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(126, 28);
			this.copyAllToolStripMenuItem.Text = "Copy &All";
			this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);
			// 
			// AreaPerimeterTabCtrl
			// 
			this.AreaPerimeterTabCtrl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.AreaPerimeterTabCtrl.Controls.Add(this.ultraTabPageControl1);
			this.AreaPerimeterTabCtrl.Controls.Add(this.ultraTabPageControl2);
			this.AreaPerimeterTabCtrl.Location = new System.Drawing.Point(0, 0);
			this.AreaPerimeterTabCtrl.Name = "AreaPerimeterTabCtrl";
			this.AreaPerimeterTabCtrl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.AreaPerimeterTabCtrl.Size = new System.Drawing.Size(205, 41);
			this.AreaPerimeterTabCtrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.IE;
			this.AreaPerimeterTabCtrl.TabIndex = 99;
			tab3.Key = "UserTextLabel";
			tab3.TabPage = this.ultraTabPageControl1;
			tab3.Text = "UserTextLabel";
			tab2.Key = "AreaPerimeterGrid";
			tab2.TabPage = this.ultraTabPageControl2;
			tab2.Text = "AreaPerimeterGrid";
			this.AreaPerimeterTabCtrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tab3,
            tab2});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(205, 42);
			// 
			// DRARINIXAreaPerimeter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "DRARINIXAreaPerimeter";
			this.Size = new System.Drawing.Size(208, 45);
			this.Controls.SetChildIndex(this.myDialog, 0);
			this.myDialog.ClientArea.ResumeLayout(false);
			this.myDialog.ResumeLayout(false);
			this.myDialog.PerformLayout();
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AreaPerimeterGrid)).EndInit();
			this.gridContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AreaPerimeterTabCtrl)).EndInit();
			this.AreaPerimeterTabCtrl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The explicit IFeatureUI members from here on forward to the CADFeatureBase
		/// implementations unchanged.
		/// </summary>
		void DRARINIX.EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
		{
			base.OkButtonClicked();
		}

		void DRARINIX.EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
		{
			base.CancelButtonClicked();
		}
		void DRARINIX.EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
		{
			base.HelpButtonClicked();
		}
		bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsTreeFeatureTool()
		{
			return base.IsTreeFeatureTool();
		}
		int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
		{
			return base.ValidateInput();
		}
		/// <summary>
		/// Gets and sets the base class's Document.
		/// </summary>
		DRARINIX.EnSuiteUIUtility.IDocument DRARINIX.EnSuiteUIUtility.IFeatureUI.Document
		{
			get
			{
				return base.Document;
			}
			set
			{
				base.Document = value;
			}
		}
		string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetSubToolbar()
		{
			return base.GetSubToolbar();
		}
		bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
		{
			return base.IsSubToolbarMultiSelect();
		}
		bool DRARINIX.EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
		{
			return base.ShowSubToolbar();
		}
		void DRARINIX.EnSuiteUIUtility.IFeatureUI.SetSubOption( string subOption, bool checkedState )
		{
			base.SetSubOption( subOption, checkedState );
		}
	}

}
