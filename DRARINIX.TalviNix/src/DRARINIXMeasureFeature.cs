/*
 * Measures one picked face of a solid model as a fillet radius, chamfer distances, wall thickness,
 * draft angles or hole parameters, and draws the result as annotations in the 3D view; hole data
 * is also listed in a property grid. SetSubOption chooses the mode, clears earlier results, sets
 * the pick filter and caches the model's bounding-box diagonal, which scales all annotation text.
 * PickedEntityValidate, exposed through PickValidate, keeps only faces that suit the mode.
 * PickedEntity, exposed through pickProperty, measures the first picked face and leaves the
 * results in fields. ReDraw then refreshes any text that depends on units, compiles the mode's
 * drawing into a cached GL list, and wraps that list in the feature display node's list.
 * ClearGLEntity and ClearFields reset this shared state between picks and between modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using PLMComponents.Parasolid.PK_;
using PLMComponents.Parasolid.PK_.Unsafe;
namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureFeature : CADFeatureBase, IFeatureUI, ICADFeature
    {       
        /// <summary>
        /// Wall-thickness label text, built as "Thickness: " plus the formatted distance.
        /// ChangeMeasureFeatureUnitsDynamically empties it whenever units or precision change, then
        /// rebuilds it for the wall-thickness mode.
        /// </summary>
        string m_FeatureInfo = "";
        /// <summary>
        /// GL 3D text size captured in Initialize. Every routine that enlarges text for a
        /// measurement sets it back to this value afterwards, and End restores it when the feature
        /// closes.
        /// </summary>
        double m_dOriginalTextWidth = 0.0;
        /// <summary>
        /// Diagonal of the model's bounding box, computed in SetSubOption. Annotation text is sized
        /// as this value divided by 85, so a 170-unit diagonal gives size 2, and the draft legs are
        /// five times that. While the value is zero, the text size is left unchanged.
        /// </summary>
        double m_dDiagonalLength = 0.0;

        const int m_ArrowLength = 18;
        const int m_ArrowWidth = 6;   

        /// <summary>
        /// Current measurement mode set by SetSubOption; it drives filtering, measuring and
        /// drawing. At pick time, Fillet_Chamfer is replaced by Fillet or Chamfer according to the
        /// face that was picked.
        /// </summary>
        MeasureFeatureInfoType eMeasureFeatureInfoType;
        /// <summary>
        /// World-space point under the mouse at the last pick. The fillet leader starts here, and
        /// the chamfer test projects this point onto edges and takes the face normal at it.
        /// </summary>
        double[] m_MousePicked3DPoint = new double[3];
        /// <summary>
        /// Linear factor, angular factor and precision last used to build text. PickedEntity and
        /// ClearFields reset them to zero, so the next ReDraw sees a mismatch with the document and
        /// regenerates the text; a later change of document units triggers the same refresh.
        /// </summary>
        double m_dLinearConversion = 0.0;
        double m_dAngularConversion = 0.0;
        int m_iDocumentPrecession = 0;
        /// <summary>
        /// Primary measured value: the fillet radius, the first chamfer distance or the wall
        /// thickness. The unit refresh runs only while this value is positive, so draft and hole
        /// picks store 1 here to pass that check.
        /// </summary>
        double m_Distance1 = 0.0;
        /// <summary>
        /// Second chamfer distance, shown with the label D2.
        /// </summary>
        double m_Distance2 = 0.0;
        HoleInfo m_sHoleInfo;
        /// <summary>
        /// Face id of the hole currently shown, or -1 when there is none. Picking the same hole
        /// face again returns early without measuring it again.
        /// </summary>
        int m_iSelectedHoleId = -1;
        /// <summary>
        /// Set once a pick has produced something to draw; ReDraw does nothing while it is false.
        /// </summary>
        bool m_isGlEntityCreated;
        /// <summary>
        /// End points of the wall-thickness dimension. PickedEntity zeroes both before measuring,
        /// and WallThicknessRedraw draws the dimension between them with a point marker at each
        /// end.
        /// </summary>
        double[] m_dSelectedPoint = new double[3];
        double[] m_dAxialNextPoint = new double[3];
        /// <summary>
        /// Hole origin and the two ends of the axis line, computed in PickedEntity from the hole's
        /// location, direction and depth. The axis runs from 20 percent of the depth before the
        /// origin to 20 percent beyond the full depth.
        /// </summary>
        double[] m_HoleOrigin = new double[3];
        double[] m_dHoleAxisStPnt = new double[3];
        double[] m_dHoleAxisEndPnt = new double[3];
        /// <summary>
        /// Reference direction of the picked hole face, filled by FaceGetAxisLocationAndRefDir.
        /// HoleRedraw crosses it with the hole direction to get the plane of its arrow.
        /// </summary>
        double[] m_dHoleRefDirection = new double[3];
        /// <summary>
        /// Leader geometry for the chamfer and fillet annotations. Null means there is nothing to
        /// draw; both are built again for each new pick.
        /// </summary>
        ChamferDimParams m_ChamferDimParams = null;  
        LeaderParams m_FilletArrowParams = null;
        /// <summary>
        /// Two-column Property/Value table bound to propertiesGrid in Initialize. SetInfotoGrid
        /// replaces its rows with hole data.
        /// </summary>
        DataTable featDataTable = new DataTable("FeatInfo DataTable");

        /// <summary>
        /// One m_DraftStruct for each edge of the picked face that has a neighbouring face and
        /// yields a draft angle; DraftRedraw draws them all.
        /// </summary>
        System.Collections.ArrayList m_DraftInfo = new System.Collections.ArrayList();
        /// <summary>
        /// Id of the GL display list that holds the mode's annotation drawing. It comes from
        /// UniqueIDGenerator when the display node is first created. ReDraw compiles the list when
        /// it is missing, and the feature display node's list calls it.
        /// </summary>
        int m_3dListBaseData;

        private System.ComponentModel.IContainer components;
        public DRARINIX.LorlaLio.DRARINIXButton ptCloudCloseBtn;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter gridExcelExporter;
        private System.Windows.Forms.ContextMenuStrip gridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
        private Infragistics.Win.UltraWinGrid.UltraGridPrintDocument gridPrintDocument;
        private DRARINIX.LorlaLio.DRARINIXTabControl drarinixMeasureTabctrl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private DRARINIX.LorlaLio.DRARINIXPanel LabelBGPanel;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private DRARINIX.LorlaLio.DRARINIXTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        protected DRARINIX.LorlaLio.DRARINIXButton saveButton;
        protected DRARINIX.LorlaLio.DRARINIXButton printButton;
        internal Infragistics.Win.UltraWinGrid.UltraGrid propertiesGrid;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.PictureBox pictureBox1;
        
        /// <summary>
        /// Registers the six sub-options, all unchecked. Their keys are the same strings
        /// SetSubOption switches on, so renaming one means changing both places.
        /// </summary>
        public DRARINIXMeasureFeature()
        {            
            this.InitializeComponent();
            FeatureSubOption.Add("Fillet Info", false);
            FeatureSubOption.Add("Hole Parameters", false);
            FeatureSubOption.Add("Wall Thickness", false);
            FeatureSubOption.Add("Chamfer Info", false);
            FeatureSubOption.Add("Draft Angle", false);
            this.FeatureSubOption.Add("Fillet/Chamfer", false);
        }
        /// <summary>
        /// Must run before any hole pick. It adds the Property and Value columns, binds the grid
        /// through a DataSet, and records the GL text size that every temporary resize later
        /// restores.
        /// </summary>
        public void Initialize()
        {
            this.Dock = DockStyle.Fill;
            DataSet ds = new DataSet();
          
            featDataTable.Columns.Add("Property");
            featDataTable.Columns.Add("Value");
            ds.Tables.Add(featDataTable);
            this.propertiesGrid.DataSource = ds;
            this.m_dOriginalTextWidth = GlUtility.GL3DTextWidth;
            
        }
        /// <summary>
        /// Clears the measured fields, restores the text size recorded in Initialize, then removes
        /// the compiled list, the display node, the highlights and the selections.
        /// </summary>
        public void End()
        {
            this.ClearFields();
            this.m_MousePicked3DPoint = null;
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            this.ClearGLEntity();          
        }
        public string GetSubToolbar()
        {
            return "Measure Features SubToolbar";
        }
        public bool ShowSubToolbar()
        {
            return false;
        }
        public string GetDisplayTitle()
        {
            return "Feature Information";
        }
        public int GetFeatureUIHeight()
        {
            return 253;
        }
        #region 3D Drawing Functions       
        /// <summary>
        /// Draws the hole annotation in blue: the axis line computed at pick time, an arrow along
        /// the axis and a point at the origin. Nothing is drawn until GetHoleInfo has supplied both
        /// a location and a direction.
        /// </summary>
        private void HoleRedraw()
        {

            if (m_sHoleInfo.Location == null || m_sHoleInfo.Direction == null)
            {
                return;
            }
            GlUtility.DrawAxisLine(m_dHoleAxisStPnt, m_dHoleAxisEndPnt, new float[] { 0, 0, 1, 1 });

            double[] dDirVector = new double[3];
            double[] dArrowStartPoint = new double[3];
            double[] dArrowEndPoint = new double[3];
            double[] dArrowMidPoint = new double[3]; 
            double[] crossVec = new double[3];
            double[] normal = new double[3];
            // Normal of the plane that holds the arrow: the hole direction crossed with the face's
            // reference direction.
            normal = Vector.Cross(m_sHoleInfo.Direction, m_dHoleRefDirection);
            double[] m2 = new double[3];
            m2[0] = -1 * m_sHoleInfo.Direction[0];
            m2[1] = -1 * m_sHoleInfo.Direction[1];
            m2[2] = -1 * m_sHoleInfo.Direction[2];
            // The arrow sits along the hole direction at 20 percent of the depth plus three GL
            // spacing units. With depth 10 and spacing 1 it lies 5 units from the origin. Its
            // points are built from the reversed direction m2.
            double length = 0.2 * m_sHoleInfo.Depth + 3 * GlUtility.GL3DSpacing;
            Vector.FindEndPoint(m_HoleOrigin, length, m_sHoleInfo.Direction, crossVec);
            GlUtility.Get3DArrowPoints(crossVec, normal, m2, dArrowMidPoint, dArrowStartPoint, dArrowEndPoint);
            GlUtility.DrawArrowTypes(3, dArrowEndPoint, dArrowMidPoint,
                    dArrowStartPoint, new float[] { 0, 0, 1, 1 }, ref dDirVector);
            GlUtility.DrawPoint(m_HoleOrigin);

            dArrowMidPoint = null;
            dArrowStartPoint = null;
            dArrowEndPoint = null;
            dDirVector = null;
            normal = null;
            m2 = null;
            crossVec = null;
        }         
        /// <summary>
        /// A fillet is drawn as its radius leader alone.
        /// </summary>
        private void FilletRedraw()
        {
            FilletArrowRedraw();
            if (m_FeatureInfo.Length > 0)
            {
                m_FeatureInfo.Remove(0);
            }                     
        }
        /// <summary>
        /// Draws the thickness as a diameter-style dimension between the two stored points, in red
        /// with black text placed outside, and marks each end with a point. Text is enlarged to
        /// diagonal/85 only while drawing and is restored afterwards.
        /// </summary>
        private void WallThicknessRedraw()
        { 
            if (m_FeatureInfo != null)
            {
                if (m_dDiagonalLength > 0)
                    GlUtility.SetGlTextSize(m_dDiagonalLength / 85);
                // The extension-line direction is derived from the two end points.
                DRARINIXDimensionArrow drarinixWallThkDisplayItem = new DRARINIXDimensionArrow(CADDocument, m_dSelectedPoint, m_dAxialNextPoint, 
                    CCECADFeatureUtility.GetExtensionLineDirection(m_dSelectedPoint, m_dAxialNextPoint));
                drarinixWallThkDisplayItem.DimensionText = m_FeatureInfo;
                drarinixWallThkDisplayItem.DimensionColor = new double[] { 1.0, 0.0, 0.0, 1.0 };
                drarinixWallThkDisplayItem.DimTextColor = new double[] { 0.0, 0.0, 0.0, 1.0 };
                drarinixWallThkDisplayItem.DimensionType = DRARINIXDimensionArrow.DimensionLineType.DIAMETER;
                drarinixWallThkDisplayItem.DimTextPreferredPosition = DRARINIXDimensionArrow.DimensionLinePosition.OUTSIDE;
                drarinixWallThkDisplayItem.ComputeDimensionParams();
                drarinixWallThkDisplayItem.DrawDimensionDisplayItem();
                GlUtility.DrawPoint(m_dSelectedPoint);
                GlUtility.DrawPoint(m_dAxialNextPoint);
                GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            }
        }
        /// <summary>
        /// Draws the chamfer. A green line joins the point on the first adjacent face to the
        /// chamfer edge point, and a blue line does the same for the second face. The D2 and D1
        /// leaders are drawn in black, with their text in blue and green, so each distance label
        /// matches the colour of its face line. Nothing is drawn until isChamferFace has produced
        /// parameters.
        /// </summary>
        private void ChamferRedraw()
        {
            if (m_ChamferDimParams != null)
            {
                float[] fBlack = new float[4];
                fBlack[0] = 0.0f;
                fBlack[1] = 0.0f;
                fBlack[2] = 0.0f;
                fBlack[3] = 1.0f;
                float[] fGreen = new float[4];
                fGreen[0] = 0.0f;
                fGreen[1] = 1.0f;
                fGreen[2] = 0.0f;
                fGreen[3] = 1.0f;
                float[] fBlue = new float[4];
                fBlue[0] = 0.0f;
                fBlue[1] = 0.0f;
                fBlue[2] = 1.0f;
                fBlue[3] = 1.0f;
                int iPrescision = CADDocument.GetDocumentPrecession();
                string strDisplayUnit = CADDocument.GetDocumentDisplayUnitAsString();
                double dInputConvertFactor = CADDocument.GetDisplayConverFactor();
                // Line width 2.5 sets these face lines apart from the thinner leader lines below.
                GlUtility.DrawLine(m_ChamferDimParams.m_ptOnFace1.coord, m_ChamferDimParams.m_ptOnChamferEdge.coord, 2.5, fGreen);
                GlUtility.DrawLine(m_ChamferDimParams.m_ptOnFace2.coord, m_ChamferDimParams.m_ptOnChamferEdge.coord, 2.5, fBlue);
                if (m_dDiagonalLength > 0)
                    GlUtility.SetGlTextSize(m_dDiagonalLength / 85);
                GlUtility.DrawLine((m_ChamferDimParams.m_Arrow2Params.m_ArrowStPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_SOLID_ARROW), (m_ChamferDimParams.m_Arrow2Params.m_ArrowMidPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), fBlack);
                GlUtility.DrawLine((m_ChamferDimParams.m_Arrow2Params.m_ArrowMidPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), (m_ChamferDimParams.m_Arrow2Params.m_ArrowEndPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), fBlack);
                GlUtility.Draw3DAnnotationNotes(m_ChamferDimParams.m_Arrow2Params.m_TextStPt.coord, fBlue, m_ChamferDimParams.m_Arrow2Params.m_sDistance, m_ChamferDimParams.m_Arrow2Params.m_GlTransf3DText,
                    m_ChamferDimParams.m_Arrow2Params.m_TextDir.coord);
                GlUtility.DrawLine((m_ChamferDimParams.m_Arrow1Params.m_ArrowStPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_SOLID_ARROW), (m_ChamferDimParams.m_Arrow1Params.m_ArrowMidPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), fBlack);
                GlUtility.DrawLine((m_ChamferDimParams.m_Arrow1Params.m_ArrowMidPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), (m_ChamferDimParams.m_Arrow1Params.m_ArrowEndPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), fBlack);
                GlUtility.Draw3DAnnotationNotes(m_ChamferDimParams.m_Arrow1Params.m_TextStPt.coord, fGreen, m_ChamferDimParams.m_Arrow1Params.m_sDistance, m_ChamferDimParams.m_Arrow1Params.m_GlTransf3DText,
                    m_ChamferDimParams.m_Arrow1Params.m_TextDir.coord);
                fBlack = null;
                fGreen = null;
                fBlue = null;
                GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            }
        }
        /// <summary>
        /// Draws the fillet radius leader. The first segment, from the picked point to the knee,
        /// carries the solid arrow type at its start; the second runs from the knee to the end. The
        /// radius text is placed where Calculate3DTextParams put it.
        /// </summary>
        private void FilletArrowRedraw()
        {
            if (m_FilletArrowParams == null)
            {
                return;
            }
            float[] fBlack = new float[4];
            fBlack[0] = 0.0f;
            fBlack[1] = 0.0f;
            fBlack[2] = 0.0f;
            fBlack[3] = 1.0f;
            int iPrescision = CADDocument.GetDocumentPrecession();
            string strDisplayUnit = CADDocument.GetDocumentDisplayUnitAsString();
            double dInputConvertFactor = CADDocument.GetDisplayConverFactor();
            if (m_dDiagonalLength > 0)
                GlUtility.SetGlTextSize(m_dDiagonalLength / 85);
            GlUtility.DrawLine((m_FilletArrowParams.m_ArrowStPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_SOLID_ARROW), (m_FilletArrowParams.m_ArrowMidPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), fBlack);
            GlUtility.DrawLine((m_FilletArrowParams.m_ArrowMidPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), (m_FilletArrowParams.m_ArrowEndPt.coord), (int)(GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE), fBlack);
            // The same colour array is reused for the text, switched from black to blue.
            fBlack[0] = 0.0f;
            fBlack[1] = 0.0f;
            fBlack[2] = 1.0f;
            GlUtility.Draw3DAnnotationNotes(m_FilletArrowParams.m_TextStPt.coord, fBlack, m_FilletArrowParams.m_sDistance, m_FilletArrowParams.m_GlTransf3DText,
                m_FilletArrowParams.m_TextDir.coord);
            fBlack = null;
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
        }
        /// <summary>
        /// Draws every stored draft result in turn; an empty list draws nothing.
        /// </summary>
        private void DraftRedraw()
        {
            for (int i = 0; i < m_DraftInfo.Count; i++)
            {
                m_DraftStruct draftStruct = (m_DraftStruct)m_DraftInfo[i];
                FaceAngularRedraw(draftStruct);
            }
        }       
        /// <summary>
        /// Draws one draft angle: two blue legs from the common point along both directions, an arc
        /// between them, and the angle text. A local frame uses Direction_1 as X, U = Direction_1 ×
        /// Direction_2 (the normal of the angle's plane) as Z, and V = U × Direction_1 as Y, so the
        /// text lies in the plane of the angle.
        /// </summary>
        private void FaceAngularRedraw(m_DraftStruct draftStruct)
        {
            gl.Color4d(0.0, 0.0, 1.0, 1.0);

            double[] d_UDir = new double[3];
            d_UDir = Vector.Cross(draftStruct.Direction_1, draftStruct.Direction_2);
            Vector.Normalize(ref d_UDir);
            double[] d_VDir = new double[3];
            d_VDir = Vector.Cross(d_UDir, draftStruct.Direction_1);
            Vector.Normalize(ref d_VDir);

            double[] m_dXmat = new double[3];
            double[] m_dYmat = new double[3];
            double[] m_dZmat = new double[3];
            double[] d_TextDir = new double[3];
            GlUtility.GetCurrentTransformation(ref m_dXmat, ref m_dYmat, ref m_dZmat);
            // The sign of the view Z axis dotted with U tells whether the plane of the angle faces
            // the viewer.
            double d_Dot = VectorMath.VectorDot(m_dZmat, d_UDir);

            // The matrix is filled by index row*4 + column. Columns 0, 1 and 2 receive
            // Direction_1, V and U, column 3 holds the position, and the last row is 0, 0, 0, 1.
            double[] d_transf = new double[16];
            d_transf[0 * 4 + 0] = draftStruct.Direction_1[0];
            d_transf[1 * 4 + 0] = draftStruct.Direction_1[1];
            d_transf[2 * 4 + 0] = draftStruct.Direction_1[2];

            d_transf[0 * 4 + 1] = d_VDir[0];
            d_transf[1 * 4 + 1] = d_VDir[1];
            d_transf[2 * 4 + 1] = d_VDir[2];

            d_transf[0 * 4 + 2] = d_UDir[0];
            d_transf[1 * 4 + 2] = d_UDir[1];
            d_transf[2 * 4 + 2] = d_UDir[2];

            // When the plane faces away (d_Dot negative), U and V are both negated so the frame's
            // Z points toward the viewer. Negating two axes keeps the frame right-handed, and
            // Direction_1 is left unchanged.
            if (d_Dot < 0.0)
            {
                d_transf[0 * 4 + 2] = d_transf[0 * 4 + 2] * -1.0;
                d_transf[1 * 4 + 2] = d_transf[1 * 4 + 2] * -1.0;
                d_transf[2 * 4 + 2] = d_transf[2 * 4 + 2] * -1.0;

                d_transf[0 * 4 + 1] = d_transf[0 * 4 + 1] * -1.0;
                d_transf[1 * 4 + 1] = d_transf[1 * 4 + 1] * -1.0;
                d_transf[2 * 4 + 1] = d_transf[2 * 4 + 1] * -1.0;
            }

            d_transf[0 * 4 + 3] = draftStruct.Position[0];
            d_transf[1 * 4 + 3] = draftStruct.Position[1];
            d_transf[2 * 4 + 3] = draftStruct.Position[2];
            d_transf[3 * 4 + 0] = d_transf[3 * 4 + 1] = d_transf[3 * 4 + 2] = 0.0;
            d_transf[3 * 4 + 3] = 1.0;

            double[] p_EndPoint_1 = new double[3];
            double[] p_EndPoint_2 = new double[3];

            // Each leg is five text sizes long: a 170-unit diagonal gives text size 2 and legs of
            // 10.
            Vector.FindEndPoint(draftStruct.Position, m_dDiagonalLength / 85 * 5, draftStruct.Direction_1, p_EndPoint_1);
            Vector.FindEndPoint(draftStruct.Position, m_dDiagonalLength / 85 * 5, draftStruct.Direction_2, p_EndPoint_2);
            GlUtility.Draw3DLine(draftStruct.Position, 0, p_EndPoint_1, 1, d_transf, new float[] { 0.0f, 0.0f, 1.0f, 1.0f });
            GlUtility.Draw3DLine(draftStruct.Position, 0, p_EndPoint_2, 1, d_transf, new float[] { 0.0f, 0.0f, 1.0f, 1.0f });

            double[] p_ArcStartPoint = new double[3];
            double[] p_ArcEndPoint = new double[3];
            GlUtility.ComputeArcStartEndPoint(draftStruct.Position, draftStruct.Direction_1, draftStruct.Direction_2,
                25, p_ArcStartPoint, p_ArcEndPoint);

            // Rotating the arc start by -20 degrees about U through the vertex gives a second
            // point on the arc's circle. It serves with the arc end to build the arc polyline, and
            // it later anchors the text.
            double[] p_TempArcEndPoint = VectorMath.Point3DTran(MathUtility.CreateRotationAboutArbitraryAxis(
            draftStruct.Position, d_UDir, -20.0 * Math.PI / 180.0), p_ArcStartPoint);

            ArrayList pointList = PsUtility.ArcComputePolyLine(draftStruct.Position, p_ArcEndPoint, p_TempArcEndPoint);
            GlUtility.DrawDimensionArc(draftStruct.Position, p_ArcStartPoint, p_ArcEndPoint, pointList, false);

            double[] d_AnnoteDir = new double[3];
            // The text runs along the chord from the arc start to that rotated point.
            Vector.FindUnitVector(p_ArcStartPoint, p_TempArcEndPoint, d_AnnoteDir);
            Vector.Normalize(ref d_AnnoteDir);
            // The angle is converted with the cached angular factor, rounded to the cached
            // precision, and followed by the document's angular unit name.
            double angle = draftStruct.Angle * m_dAngularConversion;
            string str = UnitConvert.GetRoundedValueAsString(angle, m_iDocumentPrecession);
            str = str + " " + CADDocument.GetDocumentDisplayAngularUnitAsString();

            // The text gap starts as the original text size and is replaced by diagonal/85
            // whenever that original size is positive; the same value is then used as the label's
            // text size.
            double f_TextSpace = 0.0f;
            f_TextSpace = m_dOriginalTextWidth;
            if (f_TextSpace > 0)
                f_TextSpace = m_dDiagonalLength / 85;
            GlUtility.SetGlTextSize(f_TextSpace);

            //Find the direction to spread out the text 
            if (d_Dot < 0.0)
            {
                // When the frame is flipped, the anchor moves a full text size along Direction_1;
                // otherwise it moves half a text size against Direction_1.
                d_TextDir[0] = draftStruct.Direction_1[0];
                d_TextDir[1] = draftStruct.Direction_1[1];
                d_TextDir[2] = draftStruct.Direction_1[2];
                Vector.FindEndPoint(p_TempArcEndPoint, f_TextSpace, d_TextDir, p_TempArcEndPoint);
            }
            else
            {
                d_TextDir[0] = draftStruct.Direction_1[0] * -1;
                d_TextDir[1] = draftStruct.Direction_1[1] * -1;
                d_TextDir[2] = draftStruct.Direction_1[2] * -1;
                Vector.FindEndPoint(p_TempArcEndPoint, (f_TextSpace / 2), d_TextDir, p_TempArcEndPoint);
            }
            GlUtility.Draw3DAnnotationNotes(p_TempArcEndPoint, new float[] { 0.0f, 0.0f, 0.0f, 1.0f }, str, d_transf, d_AnnoteDir);
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);

            p_TempArcEndPoint = null;
            pointList.Clear();
            pointList = null;
            p_ArcStartPoint = null;
            p_ArcEndPoint = null;
            p_EndPoint_1 = null;
            p_EndPoint_2 = null;
            d_transf = null;
            d_UDir = null;
            m_dXmat = null;
            m_dYmat = null;
            m_dZmat = null;
            d_TextDir = null;
            d_VDir = null;
            d_AnnoteDir = null;
        }
        #endregion
        #region Base Class Overrrides
        /// <summary>
        /// Redraw the graphics.
        /// </summary>
        public void ReDraw()
        {
            // Nothing is drawn until a pick has succeeded.
            if (m_isGlEntityCreated)
            {
                // Text is refreshed first, because a change of units deletes the cached annotation
                // list and so forces it to be compiled again just below.
                ChangeMeasureFeatureUnitsDynamically(eMeasureFeatureInfoType);
                // The annotation is compiled into its own list only when that list is missing: on
                // first use, after ClearGLEntity, or after the unit refresh deleted it. The
                // conversions that PickedEntity zeroes bring about that deletion on the next
                // redraw whenever the measured value is positive.
                if (!GlUtility.IsGLList((uint)m_3dListBaseData))
                {
                    GlUtility.CreateNewList((uint)m_3dListBaseData);
                    GlUtility.GlSettingsON();
                    switch (eMeasureFeatureInfoType)
                    {
                        case MeasureFeatureInfoType.Fillet:
                            FilletRedraw();
                            break;
                        case MeasureFeatureInfoType.WallThickness:
                            WallThicknessRedraw();
                            break;
                        case MeasureFeatureInfoType.Chamfer:
                            ChamferRedraw();
                            break;                      
                        case MeasureFeatureInfoType.Draft:
                            DraftRedraw();
                            break;
                        case MeasureFeatureInfoType.Hole:
                            HoleRedraw();
                            break;
                    }
                    GlUtility.GLSettingsOFF();
                    GlUtility.EndList();
                }
                // The display node's list is deleted and compiled again on every redraw. It only
                // calls the cached annotation list, so it stays empty in Default mode or when that
                // list is missing.
                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                }

                GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
                GlUtility.GlSettingsON();
                switch (eMeasureFeatureInfoType)
                {
                    case MeasureFeatureInfoType.Default:
                        break;
                    case MeasureFeatureInfoType.Hole:
                    case MeasureFeatureInfoType.WallThickness:
                    case MeasureFeatureInfoType.Chamfer:
                    case MeasureFeatureInfoType.Draft:
                    case MeasureFeatureInfoType.Fillet:
                        if (GlUtility.IsGLList((uint)m_3dListBaseData))
                        {
                            GlUtility.CallList((uint)m_3dListBaseData);
                        }                            
                        break;
                }
                GlUtility.GLSettingsOFF();
                GlUtility.EndList();
            }        
        }
        /// <summary>
        /// Rebuilds text that depends on units when the measured value is positive and the
        /// document's linear factor, angular factor or precision differs from the cached ones. It
        /// caches the new values, regenerates the mode's text, and deletes the compiled annotation
        /// list so ReDraw draws it again. Draft needs no text here, because FaceAngularRedraw
        /// formats the angle while drawing.
        /// </summary>
        private void ChangeMeasureFeatureUnitsDynamically(MeasureFeatureInfoType eMeasureFeatureInfoType)
        {
            if (m_Distance1 > 0)
            {
                if (m_iDocumentPrecession != CADDocument.GetDocumentPrecession()
                    || m_dLinearConversion != CADDocument.GetDisplayConverFactor()
                    || m_dAngularConversion != CADDocument.GetAngularDisplayConverFactor())
                {
                    m_dLinearConversion = CADDocument.GetDisplayConverFactor();
                    m_dAngularConversion = CADDocument.GetAngularDisplayConverFactor();
                    m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
                    m_FeatureInfo = "";
                    switch (eMeasureFeatureInfoType)
                    {
                        case MeasureFeatureInfoType.Fillet:
                            SetUp3DTextArrowDetails();
                            GlUtility.DeleteGLList((uint)m_3dListBaseData);
                            break;
                        case MeasureFeatureInfoType.Chamfer:
                            {
                                // Each chamfer distance is scaled by the linear factor, formatted
                                // with the document precision and unit, and given the prefix D1 or
                                // D2. Setup3DTextLeader has no effect while no chamfer parameters
                                // exist.
                                string strDistance1 = "";
                                GetDimInStringFormat(m_Distance1 * m_dLinearConversion, ref strDistance1);
                                string strDistance2 = "";
                                GetDimInStringFormat(m_Distance2 * m_dLinearConversion, ref strDistance2);
                                strDistance1 = "D1: " + strDistance1;
                                strDistance2 = "D2: " + strDistance2;
                                Setup3DTextLeader(strDistance1, strDistance2);
                                GlUtility.DeleteGLList((uint)m_3dListBaseData);
                            }
                            break;
                        case MeasureFeatureInfoType.Draft:
                            GlUtility.DeleteGLList((uint)m_3dListBaseData);
                            break;
                        case MeasureFeatureInfoType.Hole:
                            {
                                // Without a location or direction, only the list is dropped and
                                // the grid keeps its rows.
                                if (m_sHoleInfo.Location == null || m_sHoleInfo.Direction == null)
                                {
                                    GlUtility.DeleteGLList((uint)m_3dListBaseData);
                                    break;
                                }
                                System.Collections.Generic.Dictionary<string, string> holeInfoList = new System.Collections.Generic.Dictionary<string, string>();
                                // The hole data is formatted with the new factors and precision,
                                // then written to the grid, replacing its rows.
                                CCECADFeatureUtility.GetHoleInfoForDisplaying(m_sHoleInfo, CADDocument.GetDocumentDisplayUnitAsString(),
                                    CADDocument.GetDocumentDisplayAngularUnitAsString(), m_dLinearConversion, m_dAngularConversion,
                                    m_iDocumentPrecession, false, ref holeInfoList);
                                if (holeInfoList != null)
                                {
                                    SetInfotoGrid(holeInfoList);
                                    holeInfoList.Clear();
                                    holeInfoList = null;
                                }
                                GlUtility.DeleteGLList((uint)m_3dListBaseData);
                            }
                            break;
                        case MeasureFeatureInfoType.WallThickness:
                            // Wall thickness becomes the "Thickness: " label that
                            // WallThicknessRedraw hands to the dimension.
                            GetDimInStringFormat(m_Distance1 * m_dLinearConversion, ref m_FeatureInfo);
                            m_FeatureInfo = "Thickness: " + m_FeatureInfo;
                            GlUtility.DeleteGLList((uint)m_3dListBaseData);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Creates a new delegate to PickedEntity on every read.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get { return new OnPickSelected(this.PickedEntity); }
        }
        /// <summary>
        /// Measures the first picked entity according to the current mode and leaves the results in
        /// fields for ReDraw. It returns false for an empty pick, after clearing all results and,
        /// in hole mode, bringing back the prompt tab. On the normal exit path the display node's
        /// list is deleted so that the next ReDraw builds it again.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count == 0)
            {
                if ((bool)FeatureSubOption["Hole Parameters"])
                    drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[0];
                m_iSelectedHoleId = -1;
                this.ClearGLEntity();
                return false;
            }
            // The display node and the annotation list id are created lazily, in the same way as
            // in SetSubOption.
            if (m_featureDisplayNode == null)
            {
                CreateFeatureDisplayNode();                
                m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
            }
           
            Pair pickedEntityInfo = (Pair)e.PsIDs[0];
            int entity_t = (int)pickedEntityInfo.First;
            // In the fillet and chamfer modes the mode is decided again for each pick. A fillet
            // face switches it to Fillet and any other face to Chamfer, and the switch below then
            // takes that branch.
            if (this.eMeasureFeatureInfoType == MeasureFeatureInfoType.Fillet_Chamfer
               || this.eMeasureFeatureInfoType == MeasureFeatureInfoType.Fillet
               || this.eMeasureFeatureInfoType == MeasureFeatureInfoType.Chamfer)
            {
                if (PsUtility.isFilletFace(entity_t))
                {
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.Fillet;
                }
                else
                {
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.Chamfer;
                }
            }

            EntityItemNode palentityUI = pickedEntityInfo.Second as CybeLor.EntityItemNode;
            // Picking a different face forgets the selected hole, so picking the earlier hole
            // again measures it again.
            if (m_iSelectedHoleId != entity_t)
            {
                this.m_iSelectedHoleId = -1;
            }
            // Clearing the fillet leader and zeroing the cached factors make the next ReDraw build
            // the text for this pick.
            this.m_FilletArrowParams = null;
            m_dLinearConversion = 0;
            m_dAngularConversion = 0;
            m_iDocumentPrecession = 0;
            m_MousePicked3DPoint[0] = e.Mouse3DPoint[0];
            m_MousePicked3DPoint[1] = e.Mouse3DPoint[1];
            m_MousePicked3DPoint[2] = e.Mouse3DPoint[2];
            bool retVal = false;
            switch (this.eMeasureFeatureInfoType)
            { 
                case MeasureFeatureInfoType.Fillet:
                    {
                        // A fillet needs exactly one pick, on a fillet face with a nonzero radius;
                        // otherwise nothing is selected and false is returned.
                        if ((e.PsIDs.Count == 1) && PsUtility.isFilletFace(entity_t))
                        {
                            m_Distance1 = PsUtility.FilletFaceGetRadius(entity_t);
                            if (m_Distance1 != 0)
                            {
                                this.CADDocument.AddSelectedEntity((Pair)e.PsIDs[0]);
                                m_isGlEntityCreated = true;
                                retVal = true;
                            }
                        }                                                
                    }
                    break;
                case MeasureFeatureInfoType.WallThickness:
                    {
                        if (e.PsIDs.Count == 1)
                        {   
                            // Both dimension end points are zeroed before GetWallThickness
                            // measures the face.
                            for (int i = 0; i < 3; ++i)
                            {
                                this.m_dAxialNextPoint[i] = 0.0;
                                this.m_dSelectedPoint[i] = 0.0;
                            }
                            if (GetWallThickness(entity_t, palentityUI))
                            {
                                this.CADDocument.AddSelectedEntity((Pair)e.PsIDs[0]);
                                m_isGlEntityCreated = true;
                                retVal = true;

                            }
                            else
                            {
                                m_isGlEntityCreated = false;
                            }
                        }                        
                    }
                    break;
                case MeasureFeatureInfoType.Draft:
                    {
                        if (e.PsIDs.Count == 1)
                        {
                            // Draft results from the earlier pick are dropped. m_Distance1 is set
                            // to 1 so that the unit refresh can run for this mode.
                            m_DraftInfo.Clear();                            
                            int no_edges = 0;
                            m_Distance1 = 1;
                            unsafe
                            {
                                EDGE_t* pf_edges = null;
                                // FACE.ask_edges returns a natively allocated edge array, which is
                                // freed below with MEMORY.free.
                                FACE.ask_edges((FACE_t)entity_t, &no_edges, &pf_edges);
                                //for every edge in the face              
                                for (int i = 0; i < no_edges; i++)
                                {
                                    m_DraftStruct draftStruct = new m_DraftStruct();                                  
                                    // Finds the face across each edge; edges with no neighbouring
                                    // face are skipped.
                                    FACE_t next_face = PsUtility.GetNextFace((FACE_t)entity_t, pf_edges[i]);
                                    //Got the next face
                                    if (next_face != FACE_t.NULL)
                                    {
                                        //currently selected entity draft angle...
                                        double fraction = (i + 1) / (no_edges + 2.0);
                                        // The fraction differs for each edge and stays strictly
                                        // between 0 and 1: with 4 edges it is 1/6, 2/6, 3/6 and
                                        // 4/6.
                                        if (this.FindDraftAngle((FACE_t)entity_t, fraction, next_face, pf_edges[i], ref draftStruct))
                                        {
                                            m_DraftInfo.Add(draftStruct);
                                        }
                                    }
                                }
                                m_isGlEntityCreated = true;
                                //free the array of edges..
                                MEMORY.free(pf_edges);                                
                                // When no edge yields a draft angle, everything is cleared and
                                // false is returned before the selection is changed.
                                if (m_DraftInfo.Count == 0)
                                {
                                    m_isGlEntityCreated = false;
                                    this.ClearGLEntity();
                                    m_Distance1 = 0;
                                    retVal = false;
                                    return retVal;
                                }
                                this.CADDocument.AddSelectedEntity((Pair)e.PsIDs[0]);
                            }
                        }
                    }
                    break;
                case MeasureFeatureInfoType.Chamfer:
                    {
                        this.FeatureSubOption["Chamfer Info"] = true;
                        if ((bool)this.FeatureSubOption["Chamfer Info"])
                        {
                            // The previous selection is cleared before the chamfer test. On
                            // failure both distances are zeroed, which also stops the unit refresh
                            // from building chamfer text.
                            this.CADDocument.ClearSelectedEntities();
                            if (isChamferFace((FACE_t)entity_t, ref m_Distance1, ref m_Distance2))
                            {
                                m_isGlEntityCreated = true;
                                this.CADDocument.AddSelectedEntity((Pair)e.PsIDs[0]);
                                retVal = true;
                            }
                            else
                            {
                                m_isGlEntityCreated = false;
                                m_Distance1 = 0;
                                m_Distance2 = 0;
                            }
                        }
                    }
                    break;
                case MeasureFeatureInfoType.Hole:
                    {
                        // A repeated pick of the same hole face is ignored and returns false.
                        if (entity_t == this.m_iSelectedHoleId)
                        {
                            return false;
                        }
                        m_iSelectedHoleId = entity_t;                         
                        
                        // The inner tab control is hidden and the prompt label is shown until
                        // SetHolesImage reveals the grid for a recognised hole.
                        tabControl.Visible = false;
                        tabControl.SelectedTab = tabControl.Tabs[0];
                        drarinixLabel1.BringToFront();                        
                        drarinixLabel1.Visible = true;
                        Visible = true;
                        this.m_sHoleInfo.Clear();
                        // A face that is not a hole leaves the prompt on screen with m_sHoleInfo
                        // cleared.
                        if (PsUtility.isHoleFace((FACE_t)entity_t))
                        {
                            drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[1];
                            System.Collections.Generic.List<int> faces = new System.Collections.Generic.List<int>();
                            faces.Add(entity_t);
                            double[] faceAxis = new double[3];
                            // The picked face's axis is used to collect the adjacent faces of the
                            // same hole into faces, which starts with the picked face.
                            PsUtility.FaceGetAxisLocationAndRefDir(entity_t, faceAxis, false, null, true, m_dHoleRefDirection);
                            VECTOR_t vAxis = new VECTOR_t(faceAxis);
                            PsUtility.GetAdjacentHoleFaces((FACE_t)entity_t, vAxis, ref faces);
                            faceAxis = null;
                            unsafe
                            {                                
                                // The face ids are copied into a stack array wrapped as a
                                // FACE.array_t. That array exists only inside this unsafe block,
                                // which is why GetHoleInfo is called here.
                                FACE_t* pFaces = stackalloc FACE_t[faces.Count];
                                for (int i = 0; i < faces.Count; i++)                                
                                {                                                                        
                                    pFaces[i] = (FACE_t)faces[i];                                    
                                }
                                FACE.array_t FaceArray = new FACE.array_t();
                                FaceArray.length = faces.Count;
                                FaceArray.array = pFaces;
                                string surfaceType = null;
                                m_Distance1 = 1;
                                m_sHoleInfo = PsUtility.GetHoleInfo(FaceArray, ref surfaceType);
                                // A missing location means no hole was recognised: everything is
                                // cleared, the prompt tab is restored and false is returned.
                                if (m_sHoleInfo.Location == null)
                                {
                                    m_isGlEntityCreated = false;
                                    this.ClearGLEntity();
                                    m_Distance1 = 0;                        
                                    retVal = false;
                                    drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[0];
                                    return retVal;
                                }
                                this.SetHolesImage(surfaceType);                                                                  
                                saveButton.Enabled = true;
                                printButton.Enabled = true;
                                for (int i = 0; i < 3; ++i)
                                {
                                    m_HoleOrigin[i] = m_sHoleInfo.Location[i];
                                }
                                // With depth 10, the axis starts 2 units before the origin
                                // (against the direction) and ends 12 units after it.
                                double dLineLen = 0.0;
                                dLineLen = 0.2 * m_sHoleInfo.Depth;
                                Vector.FindEndPoint(m_HoleOrigin, (-1 * dLineLen), m_sHoleInfo.Direction, m_dHoleAxisStPnt);
                                dLineLen = m_sHoleInfo.Depth + dLineLen;
                                Vector.FindEndPoint(m_HoleOrigin, dLineLen, m_sHoleInfo.Direction, m_dHoleAxisEndPnt);
                                
                                // Every face of the hole is added to the selection so that the
                                // whole hole is highlighted.
                                for (int i = 0; i < faces.Count; i++)
                                {
                                    Pair faceInfo = new Pair(faces[i], pickedEntityInfo.Second);
                                    this.CADDocument.AddSelectedEntity(faceInfo);
                                    m_isGlEntityCreated = true;
                                    //Adding Faces to all region to render the face with highlighted color.
                                }
                            }
                        }
                    }
                    break;                        
            }

            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }            
            return retVal;
        }
        /// <summary>
        /// Builds the fillet leader. The text is "Radius: " plus the radius scaled and formatted,
        /// its direction is the current screen X, and it starts at the picked point. Passing false
        /// lays the leader out to the right. It is called from the unit refresh after the factor
        /// has been cached.
        /// </summary>
        private void SetUp3DTextArrowDetails()
        { 
            double[] dXAxis = new double[3];
            double[] dYAxis = new double[3];
            double[] dZAxis = new double[3];
            GlUtility.GetCurrentTransformation(ref dXAxis, ref dYAxis, ref dZAxis);
            if (m_FilletArrowParams == null)
            {
                m_FilletArrowParams = new LeaderParams();
            }
            GetDimInStringFormat(m_Distance1 * m_dLinearConversion, ref m_FilletArrowParams.m_sDistance);
            m_FilletArrowParams.m_sDistance = "Radius: " + m_FilletArrowParams.m_sDistance;
            m_FilletArrowParams.m_TextDir.coord = dXAxis;
            m_FilletArrowParams.m_ArrowStPt.coord = m_MousePicked3DPoint;
            Calculate3DTextParams(m_FilletArrowParams.m_ArrowStPt, dXAxis, dYAxis, dZAxis, false, m_FilletArrowParams.m_sDistance, ref m_FilletArrowParams);
            dXAxis = null;
            dYAxis = null;
            dZAxis = null;

        }
        public OnPickValidate PickValidate
        {
            get { return new OnPickValidate(this.PickedEntityValidate); }
        }
        /// <summary>
        /// Filters the candidate picks for the current mode. Only entities whose node reports them
        /// as faces are considered. Hole mode keeps cone or cylinder faces that pass isHoleFace;
        /// wall-thickness and draft modes keep any face.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {            
            ArrayList tempList = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                Pair pickedEntityInfo = pickedents[i] as Pair;
                EntityItemNode palentityUI = pickedEntityInfo.Second as CybeLor.EntityItemNode;
                if (palentityUI != null)
                {
                    int entity_t = Convert.ToInt32(pickedEntityInfo.First);
                    ENTITYTYPE type = ENTITYTYPE.COUNT;
                    if (palentityUI.IsFaceEdgeVertex(entity_t, ref type))
                    {
                        if (type == ENTITYTYPE.FACE)
                        {                            
                            switch (this.eMeasureFeatureInfoType)
                            {                                
                                case MeasureFeatureInfoType.Hole:
                                    if (PsUtility.IsConeFace(entity_t) || PsUtility.IsCylindFace(entity_t))
                                    {
                                        if (PsUtility.isHoleFace((FACE_t)entity_t))
                                        {
                                            tempList.Add(pickedents[i]);
                                        }
                                    }
                                    break;
                                case MeasureFeatureInfoType.WallThickness:
                                    tempList.Add(pickedents[i]);
                                    break;
                                case MeasureFeatureInfoType.Chamfer:
                                case MeasureFeatureInfoType.Fillet:
                                case MeasureFeatureInfoType.Fillet_Chamfer:
                                    // In the fillet and chamfer modes, a face whose surface is a
                                    // cylinder, sphere, torus or offset is kept only if
                                    // isFilletFace accepted it, because the continue skips the add
                                    // below. A face with any other surface is kept.
                                    if (PsUtility.isFilletFace(entity_t))
                                    {
                                        tempList.Add(pickedents[i]);
                                    }
                                    CLASS_t surfType = PsUtility.FaceGetSurfType((FACE_t)entity_t);
                                    switch (surfType)
                                    {
                                        case CLASS_t.cyl:
                                        case CLASS_t.sphere:
                                        case CLASS_t.torus:
                                        case CLASS_t.offset:
                                            continue;
                                    }
                                    tempList.Add(pickedents[i]);
                                    break;
                                case MeasureFeatureInfoType.Draft:
                                    {
                                        tempList.Add(pickedents[i]);                                        
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // The list passed by reference is cleared and refilled in place, so the caller's list
            // keeps its identity and holds only the accepted picks, in their original order.
            pickedents.Clear();
            pickedents.AddRange(tempList.Clone() as ArrayList);
            tempList.Clear();
        }
        /// <summary>
        /// Records the option's checked state and switches mode. Most branches also set the pick
        /// type and the prompt text; draft mode leaves the pick type as it was. It then clears all
        /// earlier results, ensures the display node exists, applies the pick filter and caches the
        /// bounding-box diagonal.
        /// </summary>
        public void SetSubOption(string key, bool checkedState)
        {
            FeatureSubOption[key] = checkedState;
            int invalidPickFilter = 0;
            switch(key)
            {
                case "Fillet/Chamfer":
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.Fillet_Chamfer;                    
                    this.CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.BLOCK_ON_FACE_3D;
                    drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[0];
                    drarinixLabel1.Text = "Select a face";
                    break;
                case "Hole Parameters":
                    // Hole mode hides the grid behind the prompt label until a hole is recognised.
                    Visible = true;
                    this.propertiesGrid.Visible = false;
                    drarinixLabel1.BringToFront();                    
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.Hole;
                    break;
                case "Fillet Info":
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.Fillet;
                    this.CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.ON_3D;
                    break;
                case "Wall Thickness":
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.WallThickness;                    
                    this.CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.BLOCK_ON_FACE_3D;
                    drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[0];
                    drarinixLabel1.Text = "Select a face";
                    break;
                case "Chamfer Info":
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.Chamfer;
                    this.CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.BLOCK_ON_FACE_3D;
                    break;
                case "Draft Angle":
                    eMeasureFeatureInfoType = MeasureFeatureInfoType.Draft;
                    drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[0];
                    drarinixLabel1.Text = "Select a face";
                    break;
            }
            invalidPickFilter = 4;
            this.ClearGLEntity();
            // ClearFields zeroes m_dDiagonalLength, so the diagonal has to be computed after this
            // call.
            this.ClearFields();
            
            if (m_featureDisplayNode == null)
            {
                this.CreateFeatureDisplayNode();
                m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
            }
            this.SetPickFilter(invalidPickFilter);
            DRARINIXTreeNode rootNode = ((CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode);
            Box3D boundBox = new Box3D();
            boundBox = rootNode.GetNodeBoundingBox();
            // The diagonal runs between the box corners; a box from (0,0,0) to (3,4,12) gives 13,
            // and therefore text size 13/85.
            this.m_dDiagonalLength = DRARINIX.MathUtil.Vector.Distance(new double[] { boundBox.xmax, boundBox.ymax, boundBox.zmax }, new double[] { boundBox.xmin, boundBox.ymin, boundBox.zmin });
            base.Document.RefreshDisplay();
            // Nothing is drawn again until a new pick succeeds.
            m_isGlEntityCreated = false;
        }
        public string GetFeatureName()
        {
            return "DRARINIXMeasureFeature";
        }
        public bool HasUI()
        {
            return true;
        }
        #endregion
        #region Utility Function
        /// <summary>
        /// Tests whether a face is a chamfer between two faces and returns its two distances. It
        /// temporarily deletes the face and looks for the edge where the neighbouring faces then
        /// meet, and measures how far that edge lies from the original boundary edges. Any failure
        /// returns false. Every path after the deletion rolls the model back to the mark, so the
        /// model is never changed in the end.
        /// </summary>
        unsafe bool isChamferFace(FACE_t face, ref double d1, ref double d2)
        {
            //Check the validity of the face
            EDGE_t* pEdgesArray = null;
            int edgeCount = 0;
            FACE_t* facesArr = null;
            VECTOR_t[] normals = new VECTOR_t[2];
            FACE_t newFace;
            CURVE_t currCurve, newCurve;
            ArrayList faceArray = new ArrayList();
            ArrayList curveArray = new ArrayList();

            FACE.ask_edges(face, &edgeCount, &pEdgesArray);
            // For each edge get next face and curve
            for (int index = 0; index < edgeCount; index++)
            {
                // Every edge must have a face across it, or the face is rejected at once.
                newFace = PsUtility.GetNextFace(face, pEdgesArray[index]);
                if (newFace == FACE_t.NULL)
                {
                    return false;
                }

                faceArray.Add(newFace);
                //Reason for adding the curve is that it is not visible on screen and we have to show some position information.
                currCurve = PsUtility.EdgeGetCurve(pEdgesArray[index]);
                EDGE_t currEdge = pEdgesArray[index];                
                double dist = 0;
                EsPoint point = new EsPoint();
                int subEntType = 0;
                int subInd = 0;
                // Records the point on this edge nearest to the mouse pick; it later anchors the
                // face lines in ChamferRedraw.
                PsUtility.FindDistBtwnPosTopl(this.m_MousePicked3DPoint, (ENTITY_t)currEdge, ref dist, ref point, ref subEntType, ref subInd);


                // A copy of the edge's curve is kept so the distances can be measured after the
                // face has been deleted.
                ENTITY.copy((ENTITY_t)currCurve, (ENTITY_t*)&newCurve);
                Pair curveCoordPair = new Pair(newCurve, point);
                curveArray.Add(curveCoordPair);
            }
            if (pEdgesArray != null)
            {
                MEMORY.free(pEdgesArray);
                pEdgesArray = null;
                edgeCount = 0;
            }

            ArrayList commonEdgesList = new ArrayList();
            // Get all common edges less common edges to the rest of three faces.
            for (int loopInd = 0; loopInd < faceArray.Count; loopInd++)
            {
                // Collects, without duplicates, every edge that the neighbouring faces already
                // share before the deletion. Later these edges are skipped, so that only the edges
                // created by the deletion are considered.
                newFace = (FACE_t)(faceArray[loopInd]);
                for (int index = 0; index < faceArray.Count; index++)
                {
                    if (newFace == (FACE_t)(faceArray[index]))
                    {//Skip
                        continue;
                    }
                    else
                    {
                        // Get the common edges between the trinagle edges and other two face
                        FACE.find_edges_common((FACE_t)(faceArray[index]), newFace, &edgeCount, &pEdgesArray);
                        for (int eIndx = 0; eIndx < edgeCount; eIndx++)
                        {
                            // find if edge is already fond..
                            if (!commonEdgesList.Contains(pEdgesArray[eIndx]))
                            {
                                commonEdgesList.Add(pEdgesArray[eIndx]);
                            }
                        }
                        if (pEdgesArray != null)
                        {
                            MEMORY.free(pEdgesArray);
                            pEdgesArray = null;
                            edgeCount = 0;
                        }
                    }
                }
            }

            double faceloop_dLength = 0;
            double[] faceNormal = new double[3];
            // A face with zero perimeter, or one without a normal at the picked point, is rejected
            // before anything is changed.
            PsUtility.GetFacePerimeter(face, ref faceloop_dLength);
            if (faceloop_dLength == 0)
            {
                return false;
            }
            if (!PsUtility.FaceGetNormalAt((int)face, this.m_MousePicked3DPoint, faceNormal))
            {
                return false;
            }

            int pickMark = 0;
            // Marks the model state so that the deletion below can be rolled back.
            PsUtility.CreatePMark(ref pickMark);

            //Delete the face to find the two edges that are on the chamfer face...
            bool retVal = false;
            FACE.ask_edges(face, &edgeCount, &pEdgesArray);
            // There can be two chamfer faces on solid model..
            if (edgeCount == 2)
            {
                FACE_t[] face_to_delete_array = new FACE_t[1];
                face_to_delete_array[0] = face;
                retVal = PsUtility.DeleteBlends(1, face_to_delete_array);
            }
            else
            {
                retVal = PsUtility.DeleteFaces(1, &face, FACE.heal_t.HEAL_NO); //remove the face selected                 
            }
            if (pEdgesArray != null)
            {
                MEMORY.free(pEdgesArray);
                pEdgesArray = null;
                edgeCount = 0;
            }
            // If the deletion fails, the model is rolled back and false is returned.
            if (retVal == false)
            {
                PsUtility.GotoPmark(pickMark);
                PsUtility.DeletePMark(pickMark);
                faceArray.Clear();
                curveArray.Clear();
                commonEdgesList.Clear();
                return false;
            }
            // now find the two faces for the third face
            EDGE_t selectedEdge = new EDGE_t();
            double distance1 = 0;
            double distance2 = 0;
            FACE_t tmpFace = new FACE_t();
            bool edgeFound = false;
            int edgeCount1 = 0;
            EDGE_t* pEdgesArray1 = null;

            // Searches the pairs of neighbouring faces for a shared edge that did not exist before
            // the deletion, meaning the edge where they now meet. The first such edge that lies at
            // a nonzero distance from both faces' stored curves gives the two distances and ends
            // both loops.
            for (int loopInd = 0; loopInd < faceArray.Count; loopInd++)
            {
                newFace = (FACE_t)(faceArray[loopInd]);
                for (int index = 0; index < faceArray.Count; index++)
                {
                    if (newFace == (FACE_t)(faceArray[index]))
                    {
                        continue;
                    }
                    else
                    {
                        // Get the common edges between the two adjacent faces
                        FACE.find_edges_common((FACE_t)(faceArray[index]), newFace, &edgeCount1, &pEdgesArray1);
                        for (int eIndx = 0; eIndx < edgeCount1; eIndx++)
                        {
                            // dont check for the edge in which a face is already present.
                            if (commonEdgesList.Contains(pEdgesArray1[eIndx]))
                            {
                                continue;
                            }
                            else
                            {
                                selectedEdge = pEdgesArray1[eIndx];
                                EDGE.ask_curve(selectedEdge, &currCurve);
                                PsUtility.FindDistanceBetween((ENTITY_t)currCurve, (ENTITY_t)(CURVE_t)((Pair)curveArray[loopInd]).First, ref distance1);
                                PsUtility.FindDistanceBetween((ENTITY_t)currCurve, (ENTITY_t)(CURVE_t)((Pair)curveArray[index]).First, ref distance2);
                                // An edge that touches either original boundary curve is skipped.
                                if (distance1 == 0 || distance2 == 0)
                                {
                                    continue;
                                }
                                {
                                    m_ChamferDimParams = null;
                                    m_ChamferDimParams = new ChamferDimParams();
                                    double distance = 0;
                                    int subEntType = 0;
                                    int subInd = 0;
                                    // The chamfer edge point is projected from the mouse pick; the
                                    // two face points come from the pairs stored in the first
                                    // loop.
                                    PsUtility.FindDistBtwnPosTopl(this.m_MousePicked3DPoint, (ENTITY_t)selectedEdge, ref distance, ref m_ChamferDimParams.m_ptOnChamferEdge, ref subEntType, ref subInd);
                                    m_ChamferDimParams.m_ptOnFace1 = (EsPoint)(((Pair)curveArray[loopInd]).Second);
                                    m_ChamferDimParams.m_ptOnFace2 = (EsPoint)(((Pair)curveArray[index]).Second);
                                    edgeFound = true;
                                    tmpFace = newFace;
                                    break;
                                }
                            }
                        }
                        if (pEdgesArray1 != null)
                        {
                            MEMORY.free(pEdgesArray1);
                            pEdgesArray1 = null;
                            edgeCount1 = 0;
                        }
                        if (edgeFound == true)
                        {
                            break;
                        }
                    }
                }
                if (edgeFound == true)
                {
                    break;
                }
            }

            if (!edgeFound)
            {
                //No valid combinations from first two loop
                PsUtility.GotoPmark(pickMark);
                PsUtility.DeletePMark(pickMark);
                faceArray.Clear();
                curveArray.Clear();
                commonEdgesList.Clear();
                return false;
            }

            // just to make sure that the correct face was deleted...
            if (!DoReverseCheck(selectedEdge, distance1, distance2, tmpFace, faceloop_dLength, faceNormal))
            {
                PsUtility.GotoPmark(pickMark);
                PsUtility.DeletePMark(pickMark);
                faceArray.Clear();
                curveArray.Clear();
                commonEdgesList.Clear();
                return false;
            }
            // The distances are copied out only on success, and the model is still rolled back to
            // the mark.
            d1 = distance1;
            d2 = distance2;
            PsUtility.GotoPmark(pickMark);
            PsUtility.DeletePMark(pickMark);
            faceArray.Clear();
            curveArray.Clear();
            commonEdgesList.Clear();
            return true;
        }
        /// <summary>
        /// Builds both chamfer leaders. Each starts halfway between its face point and the chamfer
        /// edge point. The leaders are spread apart on screen: whichever start is further left gets
        /// the leftward layout.
        /// </summary>
        private void Setup3DTextLeader(string str1, string str2)
        { 
            if (m_ChamferDimParams == null)
            {
                return;
            }
            EsPoint ptStart1;
            EsPoint ptStart2;
            ptStart1 = MathUtility.ComputeMidPoint(m_ChamferDimParams.m_ptOnFace1, m_ChamferDimParams.m_ptOnChamferEdge);
            ptStart2 = MathUtility.ComputeMidPoint(m_ChamferDimParams.m_ptOnFace2, m_ChamferDimParams.m_ptOnChamferEdge);
            double[] pscrnXYZ1 = new double[3];
            double[] pscrnXYZ2 = new double[3];
            GlUtility.ConvertGlPntToScreenPnt(ptStart1.coord, pscrnXYZ1);
            GlUtility.ConvertGlPntToScreenPnt(ptStart2.coord, pscrnXYZ2);
            bool bIsLeft = false;
            // For example, screen x values of 120 and 300 set bIsLeft, so the D1 leader runs left
            // and the D2 leader runs right.
            if (pscrnXYZ1[0] < pscrnXYZ2[0])
            {
                bIsLeft = true;
            }

            double[] dXAxis = new double[3];
            double[] dYAxis = new double[3];
            double[] dZAxis = new double[3];
            GlUtility.GetCurrentTransformation(ref dXAxis, ref dYAxis, ref dZAxis);
            m_ChamferDimParams.m_Arrow1Params.m_sDistance = str1;
            m_ChamferDimParams.m_Arrow1Params.m_TextDir.coord = dXAxis;
            m_ChamferDimParams.m_Arrow1Params.m_ArrowStPt = ptStart1.Clone();
            Calculate3DTextParams(ptStart1, dXAxis, dYAxis, dZAxis, bIsLeft, str1, ref m_ChamferDimParams.m_Arrow1Params);
            m_ChamferDimParams.m_Arrow2Params.m_sDistance = str2;
            m_ChamferDimParams.m_Arrow2Params.m_TextDir.coord = dXAxis;
            m_ChamferDimParams.m_Arrow2Params.m_ArrowStPt = ptStart2.Clone();
            Calculate3DTextParams(ptStart2, dXAxis, dYAxis, dZAxis, !bIsLeft, str2, ref m_ChamferDimParams.m_Arrow2Params);
            ptStart1 = null;
            ptStart2 = null;
            dXAxis = null;
            dYAxis = null;
            dZAxis = null;        
        }
        /// <summary>
        /// Lays out a two-segment leader with text. Screen X is rotated about screen Z by 135
        /// degrees for a left leader or 45 degrees otherwise. The knee is placed 2.5 text heights
        /// along that axis from the start, and the end a further 2.5 text heights along minus or
        /// plus screen X. The text is placed beyond the end and centred vertically on the leader.
        /// </summary>
        private void Calculate3DTextParams(EsPoint arrowStPoint, double[] dScrnX, double[] dScrnY, double[] dScrnZ, bool bIsLeft, string Txt, ref LeaderParams ArrowParams)
        {
           
            double[] dRotationAxis = (double[])dScrnX.Clone();
            double[] dArrowMidPoint = new double[3];
            // Located the arrow mid point.
            double dAnglebwXandDiagonalofRect = 90 + 45; // Horizontal line + 45 degree angle, diagonal of a square is equla to dArrowLength.
            double dRotDegrees = bIsLeft ? dAnglebwXandDiagonalofRect : 45;

            // if dist1 < dist2, the value of bIsLeft will be false
            //our purpose of this method is to change the y direction (downwards) if it is false
            //it will upwards if it is true

            double[] dScrnXInv = (double[])dScrnX.Clone();
            for (int i = 0; i < 3; i++) dScrnXInv[i] *= -1;
            double[] dScrnYInv = (double[])dScrnY.Clone();
            for (int i = 0; i < 3; i++) dScrnYInv[i] *= -1;
            if (m_dDiagonalLength > 0)
                GlUtility.SetGlTextSize(m_dDiagonalLength / 85);
            // Text is measured at the enlarged size it is drawn with; the original size is
            // restored at the end.
            double textWidth = GlUtility.GlStringLength(Txt);
            double spaceWidth = GlUtility.GlStringLength(" ");
            double textheight = GlUtility.GlStringWidth(Txt);

            Vector.Normalize(ref dRotationAxis);
            
            MathUtility.RotatePointAboutAxis(dRotDegrees, dScrnZ, ref dRotationAxis);
            Vector.Normalize(ref dRotationAxis);
            // With a text height of 2, the knee lies 5 units from the start and the end a further
            // 5 units out.
            Vector.FindEndPoint(arrowStPoint.coord, textheight * 2.5, dRotationAxis, dArrowMidPoint);        
            ArrowParams.m_ArrowMidPt.coord = dArrowMidPoint;
            double[] dArrowEndPoint = new double[3];                      
            // determines whether it has to be drawn to left or right
            if (bIsLeft)
            {
                Vector.FindEndPoint(dArrowMidPoint, textheight * 2.5, dScrnXInv, dArrowEndPoint);
            }
            else
            {
                Vector.FindEndPoint(dArrowMidPoint, textheight * 2.5, dScrnX, dArrowEndPoint);
            } 
            
            ArrowParams.m_ArrowEndPt.coord = dArrowEndPoint;
            double[] dTextLinePoint = (double[])dArrowEndPoint.Clone();
            
            // Left-hand text is moved back by its own width plus a space so that it ends at the
            // leader; right-hand text starts one space after the leader.
            if (bIsLeft)
            {
                Vector.FindEndPoint(dArrowEndPoint, textWidth + spaceWidth, dScrnXInv, dTextLinePoint);
            }
            else
            {
                Vector.FindEndPoint(dArrowEndPoint, spaceWidth, dScrnX, dTextLinePoint);
            }
            // height of text is halved. The text will be drawn from bottom to top (up)
            // if bIsLeft is false.. then the text will be drawn from bottom. Else the text will be drawer from top
                        
            Vector.FindEndPoint(dTextLinePoint, textheight / 2, dScrnYInv, dTextLinePoint);
            // The text start is lowered by half the text height so the line of text is centred on
            // the leader.
            ArrowParams.m_TextStPt.coord = dTextLinePoint;           
            // A new 16-element matrix is built for each leader, orienting the text with the screen
            // axes at its start point.
            ArrowParams.m_GlTransf3DText = null;
            ArrowParams.m_GlTransf3DText = new double[16];
            // calculate the transformation matrix fot the text
            GlUtility.Set3DTextTransfMatrix(dTextLinePoint, dScrnX, dScrnY, dScrnZ, ref ArrowParams.m_GlTransf3DText);
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);

            dArrowMidPoint = null;
            dArrowEndPoint = null;
            dScrnXInv = null;
            dScrnYInv = null;
            dTextLinePoint = null;
            dRotationAxis = null;            
        }
        /// <summary>
        /// Drops all drawn results: draft list, hole data, the compiled annotation list if it
        /// exists, the display node, highlights and selections. Measured values are left to
        /// ClearFields.
        /// </summary>
        private void ClearGLEntity()
        {
            m_DraftInfo.Clear();
            this.m_sHoleInfo.Clear();            
            if (GlUtility.IsGLList((uint)m_3dListBaseData))
            {
                GlUtility.DeleteGLList((uint)m_3dListBaseData);
            }
            ClearFeatureDisplayNode();
            this.CADDocument.ClearHighLightedEntities();
            this.CADDocument.ClearSelectedEntities();
            m_isGlEntityCreated = false;
        }
        /// <summary>
        /// Scales nothing itself: the caller passes the value already multiplied by the factor. It
        /// rounds to the document precision and appends a space and the display unit name.
        /// </summary>
        private void GetDimInStringFormat(double MeasureValue, ref string MeasureString)
        {
            string strTemp = UnitConvert.GetRoundedValueAsString(MeasureValue, CADDocument.GetDocumentPrecession());
            strTemp = strTemp + " " + CADDocument.GetDocumentDisplayUnitAsString();
            MeasureString = strTemp;
            strTemp = null;
        }
        /// <summary>
        /// Replaces the grid rows with one row per dictionary entry, key as Property and value as
        /// Value. A null dictionary leaves the grid empty and without a border.
        /// </summary>
        private void SetInfotoGrid(System.Collections.Generic.Dictionary <string, string> featInfoList)
        {
            this.ClearGeomInfo();
            if (featInfoList == null)
            {
                this.propertiesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
                return;
            }
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in featInfoList)
            {
                DataRow cRow = featDataTable.NewRow();
                cRow[featDataTable.Columns[0]] = kvp.Key;
                cRow[featDataTable.Columns[1]] = kvp.Value;                              
                featDataTable.Rows.Add(cRow);
            }
            this.propertiesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        }
        /// <summary>
        /// Reveals the property grid and the inner tab control. For a recognised hole type, it
        /// loads "&lt;type&gt;.png" from the Images folder under the startup path into the
        /// Illustration tab and enables that tab when the file exists. A recognised type with no
        /// file leaves the tab state unchanged; any other type disables the tab and clears the
        /// picture.
        /// </summary>
        private void SetHolesImage(string holeType)
        {
            string path = Application.StartupPath + "\\Images\\";
            Image bgImage = null;
            drarinixLabel1.SendToBack();
            this.propertiesGrid.Visible = true;
            this.propertiesGrid.BringToFront();
            tabControl.Visible = true;
            switch (holeType)
            {
                case "Counterbored":
                case "Counterdrilled":                
                case "TaperedDrilled":
                case "C-BoredDrilled":
                case "Countersunk":
                case "Simple":                
                case "Tapered":
                case "SimpleDrilled":
                case "C-SunkDrilled":
                case "C-DrilledDrilled":
                    {
                        if (File.Exists(path + holeType + ".png"))
                        {
                            bgImage = new Bitmap(path + holeType + ".png");
                            tabControl.Tabs[1].Enabled = true;
                            pictureBox1.BackgroundImage = bgImage;
                            pictureBox1.BackgroundImageLayout = ImageLayout.Center;
                            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                    }
                    break;
                default:
                    tabControl.Tabs[1].Enabled = false;
                    pictureBox1.BackgroundImage = null;
                    break;
            }
        }
        private void ClearGeomInfo()
        {
            featDataTable.Rows.Clear();
        }
        #endregion Utility Function
        #region Control Functions
        /// <summary>
        /// Makes both columns read-only and unsortable, with the Property column 80 pixels wide,
        /// ellipsis trimming and single-line cells. Clicking selects a whole row, and the active
        /// row keeps a transparent background with black text.
        /// </summary>
        private void propertiesGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;            
            e.Layout.Bands[0].Columns[0].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            e.Layout.Bands[0].Columns[0].Width = 80;
            e.Layout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            e.Layout.Override.ActiveRowAppearance.BackColor = Color.Transparent;
            e.Layout.Override.ActiveRowAppearance.BackColor2 = Color.Transparent;
            e.Layout.Override.ActiveRowAppearance.ForeColor = Color.Black;
        }
        /// <summary>
        /// Lets the user pick an .xls file and exports the grid contents to it; cancelling, or an
        /// empty file name, writes nothing.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            gridExcelExporter = new UltraGridExcelExporter(components);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Microsoft Excel (*.xls)|*.xls";
            saveFileDialog.Title = "Save Feature Information";
            saveFileDialog.InitialDirectory = @"c:\";
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;
                if (fileName != null && fileName != string.Empty)
                {
                    gridExcelExporter.Export(this.propertiesGrid, fileName);
                }
            }
            saveFileDialog.Dispose();
            saveFileDialog = null;
        }
        private void printButton_Click(object sender, EventArgs e)
        {
            this.propertiesGrid.PrintPreview();
        }
        /// <summary>
        /// Copies the active row as "Property : Value"; nothing happens without an active row or
        /// when the row does not have exactly two cells.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.propertiesGrid.DisplayLayout.Bands[0].Layout.ActiveRow == null)
            {
                return;
            }
            Infragistics.Win.UltraWinGrid.CellsCollection selectedCells = this.propertiesGrid.DisplayLayout.Bands[0].Layout.ActiveRow.Cells;

            if (selectedCells != null && selectedCells.Count == 2)
            {
                System.Windows.Forms.Clipboard.SetText(string.Format("{0} : {1}", selectedCells[0].Text, selectedCells[1].Text), System.Windows.Forms.TextDataFormat.Text);
            }
        }
        /// <summary>
        /// Copies every two-cell row as its own "Property : Value" line; the clipboard is left
        /// untouched when no row qualifies.
        /// </summary>
        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinGrid.RowsCollection rows = this.propertiesGrid.DisplayLayout.Bands[0].Layout.Rows;
            if (rows == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
            {
                Infragistics.Win.UltraWinGrid.CellsCollection selectedCells = row.Cells;

                if (selectedCells != null && selectedCells.Count == 2)
                {
                    sb.AppendLine(string.Format("{0} : {1}", selectedCells[0].Text, selectedCells[1].Text));
                }
            }
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                System.Windows.Forms.Clipboard.SetText(sb.ToString(), System.Windows.Forms.TextDataFormat.Text);
            }
        }
        #endregion Control Functions
        /// <summary>
        /// Resets every measured value and cached setting, including the bounding-box diagonal, and
        /// clears hole and draft data. GL lists and selections are left to ClearGLEntity.
        /// </summary>
        private void ClearFields()
        {
            this.m_dLinearConversion = 0;
            this.m_dAngularConversion = 0;
            this.m_iDocumentPrecession = 0;
            this.m_Distance1 = 0;
            this.m_Distance2 = 0;
            this.m_iSelectedHoleId = -1;
            this.m_FeatureInfo = "";
            this.m_dDiagonalLength = 0;
            this.m_ChamferDimParams = null;
            this.m_FilletArrowParams = null;
            this.m_sHoleInfo.Clear();
            if (m_DraftInfo.Count > 0)
            {
                this.m_DraftInfo.Clear();
            }
        }
        private void propertiesGrid_Click(object sender, EventArgs e)
        {
            this.propertiesGrid.DisplayLayout.Override.ResetActiveRowAppearance();
        }

        /// <summary>
        /// Resizes the outer tab control to fit the page shown, keyed on the tab text: the prompt
        /// panel for LabelInfo and the inner tab control for HoleGrid.
        /// </summary>
        private void drarinixMeasureTabctrl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            string Tabinfo = e.Tab.Text;
            switch (Tabinfo)
            {
                case "LabelInfo":
                    this.drarinixMeasureTabctrl.Size = new System.Drawing.Size(this.LabelBGPanel.Width, this.LabelBGPanel.Height);
                    break;
                case "HoleGrid":
                    this.drarinixMeasureTabctrl.Size = new System.Drawing.Size(this.tabControl.Width, this.tabControl.Height);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel. The outer wizard-style tab control has LabelInfo as Tabs[0], holding
        /// the prompt label, and HoleGrid as Tabs[1], holding an inner tab control. That inner
        /// control's Tabs[0] holds the property grid with Save and Print buttons, and its Tabs[1]
        /// is the Illustration picture. PickedEntity and SetSubOption refer to these tabs by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXMeasureFeature));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.LabelBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.saveButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.printButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.propertiesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ptCloudCloseBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.gridPrintDocument = new Infragistics.Win.UltraWinGrid.UltraGridPrintDocument(this.components);
            this.drarinixMeasureTabctrl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.LabelBGPanel.ClientArea.SuspendLayout();
            this.LabelBGPanel.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).BeginInit();
            this.gridContextMenu.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixMeasureTabctrl)).BeginInit();
            this.drarinixMeasureTabctrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            this.myDialog.Appearance = appearance1;
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.drarinixMeasureTabctrl);
            this.myDialog.ClientArea.Controls.Add(this.ptCloudCloseBtn);
            this.myDialog.Size = new System.Drawing.Size(208, 226);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-17001, -136);
            this.Ok.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Ok.Size = new System.Drawing.Size(256, 120);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-16761, -136);
            this.Cancel.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Cancel.Size = new System.Drawing.Size(256, 120);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(-3696, 0);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.LabelBGPanel);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(202, 220);
            // 
            // LabelBGPanel
            // 
            this.LabelBGPanel.AutoSize = true;
            this.LabelBGPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // LabelBGPanel.ClientArea
            // 
            this.LabelBGPanel.ClientArea.Controls.Add(this.drarinixLabel1);
            this.LabelBGPanel.Location = new System.Drawing.Point(1, 1);
            this.LabelBGPanel.Name = "LabelBGPanel";
            this.LabelBGPanel.Size = new System.Drawing.Size(205, 51);
            this.LabelBGPanel.TabIndex = 0;
            // 
            // drarinixLabel1
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.White;
            appearance2.ForeColor = System.Drawing.Color.Gray;
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance2;
            this.drarinixLabel1.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(202, 48);
            this.drarinixLabel1.TabIndex = 160;
            this.drarinixLabel1.Text = "Select/Pick a hole";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.tabControl);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(202, 220);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Controls.Add(this.ultraTabPageControl2);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControl.Size = new System.Drawing.Size(202, 220);
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.tabControl.TabIndex = 166;
            this.tabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            ultraTab1.Key = "Property";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Property";
            ultraTab2.Key = "Illustration";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Illustration";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(200, 199);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.saveButton);
            this.ultraTabPageControl1.Controls.Add(this.printButton);
            this.ultraTabPageControl1.Controls.Add(this.propertiesGrid);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 1);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(200, 199);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance3.Image = resources.GetObject("appearance3.Image");
            this.saveButton.Appearance = appearance3;
            this.saveButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.saveButton.Enabled = false;
            this.saveButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance4.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance4.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.saveButton.HotTrackAppearance = appearance4;
            this.saveButton.Location = new System.Drawing.Point(32, 174);
            this.saveButton.Name = "saveButton";
            appearance5.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance5.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.saveButton.PressedAppearance = appearance5;
            this.saveButton.ShowFocusRect = false;
            this.saveButton.ShowOutline = false;
            this.saveButton.Size = new System.Drawing.Size(80, 22);
            this.saveButton.TabIndex = 165;
            this.saveButton.Text = "Save";
            this.saveButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.saveButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.saveButton.Visible = false;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance6.Image = resources.GetObject("appearance6.Image");
            this.printButton.Appearance = appearance6;
            this.printButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.printButton.Enabled = false;
            this.printButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance7.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance7.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.printButton.HotTrackAppearance = appearance7;
            this.printButton.Location = new System.Drawing.Point(118, 174);
            this.printButton.Name = "printButton";
            appearance8.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance8.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.printButton.PressedAppearance = appearance8;
            this.printButton.ShowFocusRect = false;
            this.printButton.ShowOutline = false;
            this.printButton.Size = new System.Drawing.Size(80, 22);
            this.printButton.TabIndex = 164;
            this.printButton.Text = "Print";
            this.printButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.printButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.printButton.Visible = false;
            // 
            // propertiesGrid
            // 
            this.propertiesGrid.ContextMenuStrip = this.gridContextMenu;
            appearance9.BackColor = System.Drawing.Color.White;
            this.propertiesGrid.DisplayLayout.Appearance = appearance9;
            this.propertiesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridBand1.ColHeadersVisible = false;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            ultraGridBand1.Override.CellAppearance = appearance10;
            appearance11.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand1.Override.HeaderAppearance = appearance11;
            this.propertiesGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.propertiesGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.propertiesGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.propertiesGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.propertiesGrid.DisplayLayout.Override.ActiveCellAppearance = appearance12;
            appearance13.BackColor = System.Drawing.SystemColors.Highlight;
            appearance13.ForeColor = System.Drawing.Color.White;
            this.propertiesGrid.DisplayLayout.Override.ActiveRowAppearance = appearance13;
            this.propertiesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.propertiesGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.propertiesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.propertiesGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BackColor2 = System.Drawing.Color.White;
            appearance14.FontData.BoldAsString = "False";
            appearance14.FontData.Name = "Calibri";
            appearance14.FontData.SizeInPoints = 8.75F;
            this.propertiesGrid.DisplayLayout.Override.CellAppearance = appearance14;
            this.propertiesGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.Color.SlateGray;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance15.BorderColor = System.Drawing.Color.Snow;
            appearance15.FontData.BoldAsString = "True";
            appearance15.FontData.Name = "Tahoma";
            appearance15.FontData.SizeInPoints = 8F;
            appearance15.ForeColor = System.Drawing.Color.White;
            appearance15.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.propertiesGrid.DisplayLayout.Override.HeaderAppearance = appearance15;
            this.propertiesGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BackColor2 = System.Drawing.Color.Transparent;
            appearance16.FontData.BoldAsString = "True";
            appearance16.FontData.Name = "Tahoma";
            this.propertiesGrid.DisplayLayout.Override.RowAppearance = appearance16;
            this.propertiesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.propertiesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.propertiesGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.propertiesGrid.Location = new System.Drawing.Point(-1, 0);
            this.propertiesGrid.Name = "propertiesGrid";
            this.propertiesGrid.Size = new System.Drawing.Size(205, 180);
            this.propertiesGrid.TabIndex = 163;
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
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.pictureBox1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(200, 199);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 199);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ptCloudCloseBtn
            // 
            this.ptCloudCloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance17.ImageBackground")));
            this.ptCloudCloseBtn.Appearance = appearance17;
            this.ptCloudCloseBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            this.ptCloudCloseBtn.HotTrackAppearance = appearance18;
            this.ptCloudCloseBtn.Location = new System.Drawing.Point(53, 4);
            this.ptCloudCloseBtn.Name = "ptCloudCloseBtn";
            this.ptCloudCloseBtn.ShowFocusRect = false;
            this.ptCloudCloseBtn.ShowOutline = false;
            this.ptCloudCloseBtn.Size = new System.Drawing.Size(16, 16);
            this.ptCloudCloseBtn.TabIndex = 153;
            this.ptCloudCloseBtn.TabStop = false;
            this.ptCloudCloseBtn.UseAppStyling = false;
            this.ptCloudCloseBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ptCloudCloseBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // gridPrintDocument
            // 
            appearance19.FontData.BoldAsString = "True";
            this.gridPrintDocument.Header.Appearance = appearance19;
            this.gridPrintDocument.Header.TextCenter = "Geometric Information for All Entity";
            this.gridPrintDocument.Header.TextLeft = "";
            // 
            // drarinixMeasureTabctrl
            // 
            this.drarinixMeasureTabctrl.Controls.Add(this.ultraTabSharedControlsPage2);
            this.drarinixMeasureTabctrl.Controls.Add(this.ultraTabPageControl3);
            this.drarinixMeasureTabctrl.Controls.Add(this.ultraTabPageControl4);
            this.drarinixMeasureTabctrl.Location = new System.Drawing.Point(3, 3);
            this.drarinixMeasureTabctrl.Name = "drarinixMeasureTabctrl";
            this.drarinixMeasureTabctrl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.drarinixMeasureTabctrl.Size = new System.Drawing.Size(202, 220);
            this.drarinixMeasureTabctrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.drarinixMeasureTabctrl.TabIndex = 166;
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "LabelInfo";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "HoleGrid";
            this.drarinixMeasureTabctrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            this.drarinixMeasureTabctrl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.drarinixMeasureTabctrl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(202, 220);
            // 
            // DRARINIXMeasureFeature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Name = "DRARINIXMeasureFeature";
            this.Size = new System.Drawing.Size(208, 226);
            this.Controls.SetChildIndex(this.myDialog, 0);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            this.LabelBGPanel.ClientArea.ResumeLayout(false);
            this.LabelBGPanel.ResumeLayout(false);
            this.LabelBGPanel.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).EndInit();
            this.gridContextMenu.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixMeasureTabctrl)).EndInit();
            this.drarinixMeasureTabctrl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One leader annotation: the start point on the geometry, the knee, the end, the text
        /// start, the text direction, the label and a 16-element text transform, all filled by
        /// Calculate3DTextParams.
        /// </summary>
        private class LeaderParams
        {
            public EsPoint m_ArrowStPt = new EsPoint();
            public EsPoint m_ArrowMidPt = new EsPoint();
            public EsPoint m_ArrowEndPt = new EsPoint();
            public EsPoint m_TextStPt = new EsPoint();
            public EsVector m_TextDir = new EsVector();
            public string m_sDistance = "";
            public double[] m_GlTransf3DText = new double[16];
        }

        /// <summary>
        /// Chamfer annotation data: the points on both adjacent faces and on the chamfer edge,
        /// found by isChamferFace, plus the D1 and D2 leaders from Setup3DTextLeader.
        /// </summary>
        private class ChamferDimParams
        {
            public EsPoint m_ptOnFace1 = new EsPoint();
            public EsPoint m_ptOnFace2 = new EsPoint();
            public EsPoint m_ptOnChamferEdge = new EsPoint();
            public LeaderParams m_Arrow1Params = new LeaderParams();
            public LeaderParams m_Arrow2Params = new LeaderParams();
        }

        /// <summary>
        /// Measurement modes. Default draws nothing, and Fillet_Chamfer is resolved into Fillet or
        /// Chamfer when a face is picked.
        /// </summary>
        private enum MeasureFeatureInfoType
        {
            Default = 0,
            Hole = 1,
            WallThickness = 2,
            Chamfer = 3,
            Draft = 4,
            Fillet = 5,
            Fillet_Chamfer = 6,
        }

        /// <summary>
        /// One draft result: the vertex position, the two directions whose angle is shown, and the
        /// angle before conversion by the angular display factor.
        /// </summary>
        private struct m_DraftStruct
        {
            public double[] Position;
            public double[] Direction_1;
            public double[] Direction_2;
            public double Angle;
        }
    }
}
