/*
 * Lets the user pick a face in a component instance and shows that face's surface area and
 * perimeter as text at the end of a short leader line in the 3D view. Initialize sets the face
 * pick filter, caches the document's display conversion factor and precision, and sizes the text
 * from the root node's bounding box. PickedEntity stores the picked point and face id, and
 * ComputePropertyforselectedface fetches area and perimeter into FaceGeomProperties as formatted
 * strings. DisplayFaceProperties later rebuilds the feature's GL display list from that point and
 * those strings. ReDraw reformats the strings only when units or precision changed. End releases
 * the font handler and display node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.CADDocuments;
using DRARINIX.DisplayUtility;


namespace DRARINIX.TalviNix
{
    public class WPFAreaPerimeter : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        private DRARINIXTreeNode m_SelectedNode = null;
        private int m_psID;

        /// <summary>
        /// World point where the face was picked. Null means nothing is shown: a tree selection or
        /// an empty pick sets it to null, and DisplayFaceProperties then stops after deleting the
        /// old list.
        /// </summary>
        private double[] m_MousePicked3DPoint = new double[3];
        /// <summary>
        /// The conversion factor and precision are cached so ReDraw can tell when the document's
        /// display settings changed.
        /// </summary>
        private double m_dLinearConvFactor;
        private int m_iDocumentPrecession;
        /// <summary>
        /// Default text height, replaced in Initialize by the bounding box diagonal divided by 70.
        /// </summary>
        private double m_dDimTextSize = 0.003;
        private DRARINIXFontHandler m_fontHandler = null;

        /// <summary>
        /// Raw values in the document's base units, converted only when the strings are formatted.
        /// </summary>
        private double m_dsurfaceArea;
        private double m_dperimeter;

        /// <summary>
        /// Holds the area line, then the perimeter line. These strings are drawn and are also used
        /// to build the font lists.
        /// </summary>
        private List<string> FaceGeomProperties = new List<string>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.Windows.Controls.Grid gridPanel;
        private LorlaLio.WPFLabel AreaPerimeterLabel;
        private LorlaLio.WPFDataGrid AreaPerimeterGrid;

        public WPFAreaPerimeter()
            : base()
        {
            InitializeComponent();
            // The base dialog's buttons are hidden.
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false; 
        }

        #region ICADFeature Members

        public string GetFeatureName()
        {
            return "Area / Perimeter";
        }

        public string GetFeatureType()
        {
            return "AreaPerimeter";
        }

        public string GetDisplayTitle()
        {
            return GetFeatureName();
        }

        public bool HasUI()
        {
            return false;
        }

        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return new OnPickSelected(this.PickedEntity);
            }
        }
        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(this.PickedEntityValidate);
            }
        }

        OnPickMouseMove ICADFeature.pickMouseMoveProperty
        {
            get
            {
                return new OnPickMouseMove(PickMouseMoveEntities);
            }
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public int GetFeatureUIHeight()
        {
            return 0;
        }
        public void ReDraw()
        {
            // Strings are rebuilt only when precision or the conversion factor changed since they
            // were cached. Otherwise the current strings are still valid and only the GL list is
            // redrawn.
            if (m_iDocumentPrecession != CADDocument.GetDocumentPrecession() 
                || m_dLinearConvFactor != CADDocument.GetDisplayConverFactor())
            {
                m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
                m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
                GetAreaAndPerimeterdisplayStrings();
            }

            DisplayFaceProperties();
        }

        public void Redraw_CoreProfile()
        {
            ReDraw();
        }

        public void Initialize()
        {
            // Picking is limited to faces inside component instances.
            SetPickFilter(FEATURES.SET_FACE_IN_COMPONENT_INSTANCE);
            m_SelectedNode = null;

            //store the document to byte level unit conversion factor to a local variable
            m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
            CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.ENSUITE_PICK_MOUSE_POINT;
            //displayed point feature display node
            CreateFeatureDisplayNode();

            // Example: a root bounding box from (0,0,0) to (70,0,0) has a diagonal of 70, which
            // gives a text height of 1.0.
            Box3D box = (((UltraTree)CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode).GetNodeBoundingBox();
            m_dDimTextSize = (MathUtil.Vector.Distance(new double[] { box.xmax, box.ymax, box.zmax },
                                                      new double[] { box.xmin, box.ymin, box.zmin })) / 70.0;
        }

        public void End()
        {
            // The font display is ended before the reference is dropped, so its resources are
            // released.
            if (m_fontHandler != null)
            {
                m_fontHandler.EndFontDisplay();
            }

            m_fontHandler = null;

            ClearFeatureDisplayNode();

            m_SelectedNode = null;
            m_psID = 0;
        }



        #endregion

        #region ITreeEvents Members

        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();
            // Deleting the list and clearing the point hide the label until the next face pick.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            m_MousePicked3DPoint = null;
            return true;
        }

        public void OnTreeLostFocus()
        {
        }

        #endregion

        #region ICADFeature Entities Pick Method
        /// <summary>
        /// Called on every display, because the text size depends on the current zoom scale. The
        /// previous handler is ended first. The size is multiplied by 1000, matching the unit
        /// conversion factor of 1000 set on the handler.
        /// </summary>
        private void CreateFontHandler(double m_dTextSize)
        {
            if (m_fontHandler != null)
            {
                m_fontHandler.EndFontDisplay();
                m_fontHandler = null;
            }

            m_fontHandler = new DRARINIXFontHandler("Verdana", m_dTextSize * 1000.0, System.Drawing.FontStyle.Bold, false, true);
            m_fontHandler.SetUnitConversionFactor(1000.0);
            m_fontHandler.SetCurrentDC((Document as CADDocumentBase).DisplayControl.DOCUMENTCURRENTDC, false);
            // Builds a 3D font list for each display string before it is drawn.
            foreach (string item in FaceGeomProperties)
            {
                m_fontHandler.Create3DFontListBase(item);
            }
        }

        public void DisplayFaceProperties()
        {
            // The old list is deleted before the early returns, so a stale label never stays on
            // screen.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            if (m_MousePicked3DPoint == null)
            {
                return;
            }

            if (FaceGeomProperties.Count < 1)
                return;
            // Text size follows the zoom: a base size of 0.5 at scale 2 gives 1.0.
            double scale = CADDocument.DisplayControl.CurrentViewPortData.scale;
            double font_style = this.m_dDimTextSize * scale;

            CreateFontHandler(font_style);

            double[] viewInDir = new double[3];
            double[] ViewUpDir = new double[3];
            double[] ViewOutDir = new double[3];
            GlUtility.GetCurrentTransformation(ref viewInDir, ref ViewUpDir, ref ViewOutDir);

            double[] PointPosin3D = (double[])m_MousePicked3DPoint.Clone();
            double[] startpoint = new double[3];
            // The label anchor is reached by stepping xDimFactor along the view-in direction and
            // then along the view-up direction. For example, a base size of 0.5 at scale 2 gives
            // steps of 6.
            double xDimFactor = this.m_dDimTextSize * 6 * scale;
            MathUtil.Vector.FindEndPoint(PointPosin3D, xDimFactor, viewInDir, startpoint);
            MathUtil.Vector.FindEndPoint(startpoint, xDimFactor, ViewUpDir, startpoint);

            // Everything drawn between CreateNewList and EndList is recorded into the feature
            // node's display list.
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
            GlUtility.GlSettingsON();

            DRARINIXMeasureUtility.DrawPoint(PointPosin3D, new float[]{ 0.0F, 0.0F, 1.0F, 1.0F });
            GlUtility.DrawLine(PointPosin3D, startpoint, 1.15, new float[] { 0.0F, 0.0F, 1.0F, 1.0F });
            
            // Opaque pale yellow for the text; the point and the leader are blue.
            float[] color = new float[]{ 1.0F, 1.0F, 185.0F / 255.0F, 1.0F };
            DRARINIXMeasureUtility.DisplayMeasureString(m_fontHandler,
                startpoint,
                FaceGeomProperties,
                font_style,
                true,
                true,
                color);

            GlUtility.GLSettingsOFF();

            GlUtility.EndList();
        }

        public bool PickedEntity(PickEventArgs e)
        {
            // The node is cleared first, so a pick with no ids leaves no stale selection.
            m_SelectedNode = null;
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            if (e.PsIDs.Count > 0)
            {
                m_MousePicked3DPoint = e.Mouse3DPoint;
                // Each PsIDs entry is a Pair of the entity id and its tree node. Only the first
                // entry is used.
                int psID = (int)(((Pair)(e.PsIDs[0])).First);

                m_SelectedNode = ((DRARINIXTreeNode)(((Pair)(e.PsIDs[0])).Second));

                m_psID = psID;

                // Updates the values and strings but does not draw them; the label appears on the
                // next ReDraw.
                ComputePropertyforselectedface();
            }
            else
            {
                m_MousePicked3DPoint = null;
            }

            return true;
        }

        /// <summary>
        /// Give the face property for PsIDs
        /// </summary>
        private void ComputePropertyforselectedface()
        {
            if (m_SelectedNode == null)
                return;

            // Only face nodes are measured. For other node types, the previous values and strings
            // stay unchanged.
            if (m_SelectedNode.GetNodeType() == UnifiedInterop.NODETYPE.NODE_FACE)
            {
                // When the query fails, the strings from the last successful face are kept.
                if (!DRARINIXMeasureUtility.GetFaceGeometricProperties(m_psID, ref m_dsurfaceArea, ref m_dperimeter))
                    return;

                GetAreaAndPerimeterdisplayStrings();
            }
        }

        private void GetAreaAndPerimeterdisplayStrings()
        {
            // Clearing keeps the list at exactly the two current lines.
            if (FaceGeomProperties.Count > 0)
            {
                FaceGeomProperties.Clear();
            }

            string displayUnit = CADDocument.GetDocumentDisplayUnitAsString();
            // Area scales by the square of the linear factor. With a factor of 1000, an area of
            // 0.002 becomes 2000 and a perimeter of 0.3 becomes 300.
            string surfaceAreaString = "Surface Area: " +
                UnitConvert.GetRoundedValueAsString((m_dsurfaceArea * Math.Pow(m_dLinearConvFactor, 2.0)),
                m_iDocumentPrecession) + " square " + displayUnit;

            string perimeterString = "Perimeter: " +
                UnitConvert.GetRoundedValueAsString(m_dperimeter * m_dLinearConvFactor,
                m_iDocumentPrecession) + " " + displayUnit;

            FaceGeomProperties.Add(surfaceAreaString);
            FaceGeomProperties.Add(perimeterString);
        }

        /// <summary>
        /// No hover handling: mouse moves always return false.
        /// </summary>
        public bool PickMouseMoveEntities(PickEventArgs e)
        {
            //we don't implement mouse move function for this CADfeature.
            return false;
        }



        #endregion

        #region Dispose and Generated code segment

        /// <summary>
        /// Disposes designer components, then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places a white WPF grid inside an ElementHost docked in myDialog. The grid holds a
        /// "Select a Face" label and a hidden data grid, all sized for a 204 by 50 panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFAreaPerimeter));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.gridPanel = new System.Windows.Controls.Grid();
            this.AreaPerimeterLabel = new LorlaLio.WPFLabel();
            this.AreaPerimeterGrid = new LorlaLio.WPFDataGrid();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            //
            // myDialog
            //
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Margin = new System.Windows.Forms.Padding(0);
            this.myDialog.Name = "myDialog";
            this.myDialog.Size = new System.Drawing.Size(204, 50);
            this.myDialog.TabIndex = 2;
            //
            // Gridpanel and childs all
            //
            System.Windows.Media.Color color = new System.Windows.Media.Color();
            Byte alpha = Convert.ToByte(255);
            Byte blue = Convert.ToByte(255);
            Byte red = Convert.ToByte(255);
            Byte green = Convert.ToByte(255);
            color.B = blue;
            color.G = green;
            color.R = red;
            color.A = alpha;
            System.Windows.Media.SolidColorBrush solid_brush = new System.Windows.Media.SolidColorBrush(color);

            this.AreaPerimeterLabel.Content = "Select a Face";
            this.AreaPerimeterLabel.Background = solid_brush;
            this.AreaPerimeterLabel.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            this.AreaPerimeterLabel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            
            this.AreaPerimeterGrid.MinWidth = 204.0;
            this.AreaPerimeterGrid.HeadersVisibility = System.Windows.Controls.DataGridHeadersVisibility.None;
            this.AreaPerimeterGrid.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            this.AreaPerimeterGrid.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            this.AreaPerimeterGrid.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            this.AreaPerimeterGrid.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            this.AreaPerimeterGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            this.AreaPerimeterGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.AreaPerimeterGrid.Name = "AreaPerimeterGrid";
            this.AreaPerimeterGrid.MinRowHeight = 25.0;
            this.AreaPerimeterGrid.MinColumnWidth = 102.0;
            this.AreaPerimeterGrid.MinHeight = 50.0;
            this.AreaPerimeterGrid.Visibility = System.Windows.Visibility.Hidden;

            this.gridPanel.MinHeight = 50.0;
            this.gridPanel.MinWidth = 204.0;
            this.gridPanel.Children.Add(this.AreaPerimeterLabel);
            this.gridPanel.Children.Add(this.AreaPerimeterGrid);
            this.gridPanel.Background = solid_brush;
            //
            // elementHost1
            //
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.AutoSize = true;
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.gridPanel;
            this.elementHost1.BackColor = System.Drawing.Color.WhiteSmoke;
            //
            // WPFAreaPerimeter
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Name = "WPFAreaPerimeter";
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 

        /// <summary>
        /// The explicit IFeatureUI members below all forward to the CADFeatureBase implementations.
        /// </summary>
        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Reads and writes the base class Document, so the interface and the base share one
        /// document reference.
        /// </summary>
        IDocument IFeatureUI.Document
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

        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }
    }
}
