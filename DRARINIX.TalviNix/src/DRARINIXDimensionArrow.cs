/*
 * Builds a linear, diameter or radius dimension annotation between two points. It can draw the
 * annotation directly as OpenGL geometry recorded into a display list, or turn it into a PMI
 * dimension node. The constructor stores the measured points and a vertical direction.
 * AddSupportLine and the colour and preference setters come next, then the text is set.
 * ComputeDimensionParams derives the text direction, the plane normal, the extension lines, an
 * inside or outside placement and the text anchor, writing several of these into the shared point
 * and direction arrays in place. DrawDimensionDisplayItem then records a display list that
 * ShowDimensionArrow replays, while CreateDisplayItem and CreateDimensionNode copy the same fields
 * into unmanaged PMI structures. UpdateDimensionString resets the derived state through Initialise
 * and repeats compute and draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;
using DRARINIX.CybeLor;
using DRARINIX.DraveTia;
using System.Collections;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CADDocuments;
using DRARINIX.OpenGL;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Support class which builds the dimension annotation
    /// on 2D/3D view
    /// </summary>
    /// 
    public class DRARINIXDimensionArrow
    {

        /// <summary>
        /// Pairs a support line's two end points as EsPoint values. GL drawing reads them back
        /// through X, Y and Z, and PMI export reads them through coord.
        /// </summary>
        private struct SupportLineDetail
        {
            public EsPoint esStPt;
            public EsPoint esEndPt;
            public SupportLineDetail(double[] StPt, double[] EndPt)
            {
                this.esStPt = new EsPoint(StPt);
                this.esEndPt = new EsPoint(EndPt);
            }
        }
        /// <summary>
        /// Captures values from the CAD document once, at construction. Every compute, draw and PMI
        /// step reaches the document only through this object, and IsDataAvailable decides whether
        /// EssentialParamsDefined can be true.
        /// </summary>
        internal class DocMembers
        {
            public FileItemNode m_RootNode = null;
            /// <summary>
            /// A value of 0 means no conversion factor was obtained, and IsDataAvailable treats
            /// that as missing data.
            /// </summary>
            public double m_dDispConvFactor=0;
            /// <summary>
            /// Keeps 3 when no document is given. FillMainTextDetails turns it into a precision
            /// step of 10 to the minus n, so 3 becomes 0.001.
            /// </summary>
            public int m_iDocPrecession = 3;
            public DRARINIX.MelveTor.MelveTor m_ExchangeObject = null;
            public OpenGlDisplayControl m_dispCtrl = null;
            public Font m_DisplayFont = null;
            /// <summary>
            /// Set only for documents of type CAD3D. The flag is passed to
            /// GetExtensionLineDirection when extension lines are laid out.
            /// </summary>
            public bool bIsPsKernalAvailable = false;
            public DocMembers(CADDocumentBase cadDocument)
            {
                // With a null document every member keeps its default, so IsDataAvailable returns
                // false and every compute and draw call returns early.
                if (cadDocument != null)
                {
                    m_dDispConvFactor = cadDocument.GetDisplayConverFactor();
                    m_ExchangeObject = cadDocument.GetMelveTorObject();
                    // Takes the first tree node. If that node is not a FileItemNode, the cast
                    // yields null and IsDataAvailable fails.
                    m_RootNode = cadDocument.GetTree().Nodes[0] as FileItemNode;
                    m_iDocPrecession = cadDocument.GetDocumentPrecession();
                    if (cadDocument.DisplayControl != null)
                    {
                        m_DisplayFont = cadDocument.DisplayControl.Font;
                        m_dispCtrl = cadDocument.DisplayControl;
                    }
                    if ((cadDocument as IDocument).GetDocumentType() == DOCUMENTTYPE.CAD3D)
                        bIsPsKernalAvailable = true;
                }
            }
            public bool IsDataAvailable()
            {
                // Checks five members. The precision and the 3D kernel flag are not checked
                // because both have usable defaults.
                if (m_dDispConvFactor == 0 || m_ExchangeObject == null || m_RootNode == null || m_DisplayFont == null || m_dispCtrl == null)
                    return false;
                return true;
            }
            /// <summary>
            /// Drops the object references but keeps the conversion factor, so IsDataAvailable
            /// returns false afterwards through the nulled references.
            /// </summary>
            public void Release()
            {
                m_RootNode = null;
                m_ExchangeObject = null;
                m_dispCtrl = null;
                m_DisplayFont = null;
            }
        }
        /// <summary>
        /// GLDISPLAY draws arrows, lines and text straight into the display list. PMIDISPLAY builds
        /// a PMI node and records only end points plus that node's redraw.
        /// </summary>
        public enum DimensionDisplayPreference
        {
            GLDISPLAY,
            PMIDISPLAY
        }
        /// <summary>
        /// INSIDE starts at 1. AUTOMATIC is only a requested value: the resolved position in
        /// m_nDimPosition is always INSIDE or OUTSIDE, because ComputeDimensionParams copies a
        /// non-automatic request and otherwise picks one of those two.
        /// </summary>
        public enum DimensionLinePosition
        {
            INSIDE = 1,
            OUTSIDE,
            AUTOMATIC
        }
        public enum SUPPORTLINEPARENT
        {
            EXTENSIONLINE1,
            EXTENSIONLINE2,
        }
        /// <summary>
        /// The aliases below share LINE's numeric value, so each switch in this class lists only
        /// LINE, DIAMETER and RADIUS, and the aliases take the LINE path.
        /// </summary>
        public enum DimensionLineType
        {
            LINE,
            DIAMETER,
            RADIUS,
            // Curve lengths (arcs, circles, closed curves) are drawn as a line dimension between their end points.
            ARC = LINE,
            CIRCLE = LINE,
            LINE_CLOSED = LINE,
            ANGLE_2PTS = LINE,
        }
        /// <summary>
        /// Baseline direction of the text. When no value is supplied, ComputeDimensionParams
        /// derives it as the unit vector from the arrow start to the arrow end. Initialise clears
        /// it, so a value set by the caller does not survive UpdateDimensionString.
        /// </summary>
        double[] m_dTextDir = null;
        /// <summary>
        /// Working copy of the vertical direction, used for arrows and the text frame. ReOrientText
        /// and the text placement methods negate it in place, and Initialise copies it back from
        /// m_dTextVerticalDir.
        /// </summary>
        double[] m_dVerticalDir = null;
        /// <summary>
        /// The caller's vertical direction, kept unchanged so Initialise can undo the in-place
        /// flips made to m_dVerticalDir.
        /// </summary>
        double[] m_dTextVerticalDir = null;
        double[] m_dNormalDir = null;
        /// <summary>
        /// The caller's measured points. Arrow points start as clones of them, then ReOrientText
        /// swaps the arrow points and EvaluateExtensionLineParams pushes them outward, while these
        /// two stay put for end-point markers and for PMI export without extension lines.
        /// </summary>
        double[] m_dDimensionStartPoint = null;
        double[] m_dDimensionEndPoint = null;
        double[] m_dDimArrowStartPoint = null;
        double[] m_dDimArrowEndPoint = null;
        /// <summary>
        /// Anchor of the text, written by GetEnclosedTextParams or GetOutsideTextParams. It is used
        /// for both the GL text matrix and the PMI text location.
        /// </summary>
        double[] m_dTextStartPoint = null;

        /// <summary>
        /// Start and end of the two extension lines, filled index by index by
        /// EvaluateExtensionLineParams. They are needed in both drawing and PMI export.
        /// </summary>
        double[] m_ExtLine1_StartPnt = new double[3];
        double[] m_ExtLine2_StartPnt = new double[3];
        double[] m_ExtLine1_EndPnt = new double[3];
        double[] m_ExtLine2_EndPnt = new double[3];
        /// <summary>
        /// Lists of SupportLineDetail. Initialise does not clear them, so support lines survive
        /// UpdateDimensionString; only ReleaseMemory empties them.
        /// </summary>
        ArrayList m_Extn1SprtLn = new ArrayList();
        ArrayList m_Extn2SprtLn = new ArrayList();

        string m_sDimensionText = "";
        /// <summary>
        /// Only the DimensionText setter sets these, and Initialise zeroes them. For that reason
        /// the text must be set again after Initialise, as UpdateDimensionString does.
        /// </summary>
        double m_dTextLength = 0;//Text length at the computed text size
        double m_dTextHeight = 0;//Text width at the computed text size
        /// <summary>
        /// Drives PMI character height and arrow sizes. GL placement uses the measured text length
        /// and height instead.
        /// </summary>
        double m_dTextSize = GlUtility.GL3DTextHeight;

        bool m_bNeedExtnLine = true;
        /// <summary>
        /// Ends of the outward arrow tails. Only the outside, non-radius branch of
        /// GetOutsideTextParams sets them, and only the outside paths of DrawDimensionLine and
        /// FillDimensionLineDetails read them.
        /// </summary>
        double[] m_dLeftArrowEndPoint = null;
        double[] m_dRightArrowEndPoint = null;
        DimensionLineType m_DimType = DimensionLineType.LINE;
        /// <summary>
        /// m_nDimPosition is the placement resolved in ComputeDimensionParams, and
        /// m_nDimTextPrefPos is the placement the caller asked for.
        /// </summary>
        DimensionLinePosition m_nDimPosition = DimensionLinePosition.INSIDE;
        DimensionLinePosition m_nDimTextPrefPos = DimensionLinePosition.AUTOMATIC;
        DimensionDisplayPreference m_nDispPref = DimensionDisplayPreference.GLDISPLAY;

        /// <summary>
        /// All colours are null until set. Drawing then falls back to opaque red for lines and
        /// arrow heads and opaque black for text and points, and PMI export falls back to
        /// RGB(1.0,1.0,1.0).
        /// </summary>
        double[] m_dDimColor = null;
        double[] m_dTextColor = null;
        double[] m_dExtnLineColor = null;
        double[] m_dSupportLineColor = null;
        double[] m_dArrowTailColor = null;
        double[] m_dArrowColor = null;
        double[] m_dDimEndPtColor = null;

        /// <summary>
        /// Name of the OpenGL display list. It comes from UniqueIDGenerator and is replaced with a
        /// fresh tag in Initialise after the old list is deleted.
        /// </summary>
        int glListId = 0;
        /// <summary>
        /// The PMI node made by CreateDisplayItem. Before a new one is made, or when the object is
        /// reset or released, the existing node is removed. Nodes made by CreateDimensionNode are
        /// not held here.
        /// </summary>
        PMIItemNode m_dimPmiItem = null;
        bool m_bIsComputationDone = false;
        /// <summary>
        /// ReOrientText sets this for any dimension type when the vertical direction points the
        /// wrong way on screen. Only the radius branches of the text placement methods and
        /// IsArrowReversed act on it.
        /// </summary>
        bool m_bRadiusDimTextRev = false;
        bool m_bShowEndPoints = false;

        DocMembers m_DocMembers = null;

        public DimensionLineType DimensionType { get { return m_DimType; } set { m_DimType = value; } }
        /// <summary>
        /// Setting the text measures it at once. Placement reads these measures only in
        /// ComputeDimensionParams, so a text change without a recompute leaves the old layout in
        /// place.
        /// </summary>
        public string DimensionText
        {
            get { return m_sDimensionText; }
            set
            {
                m_sDimensionText = value;
                m_dTextLength = GlUtility.GlStringLength(m_sDimensionText);
                m_dTextHeight = GlUtility.GlStringWidth(m_sDimensionText);
            }
        }
        /// <summary>
        /// The setter stores a clone, so later edits to the caller's array do not move the
        /// dimension. Assigning null throws when Clone is called on it, which is why the
        /// constructor checks each argument for null first.
        /// </summary>
        public double[] DimensionStPt
        {
            get { return m_dDimensionStartPoint; }
            set
            {
                if (m_dDimensionStartPoint != null)
                    m_dDimensionStartPoint = null;
                m_dDimensionStartPoint = (double[])value.Clone();
            }
        }
        public double[] DimensionEndPt
        {
            get { return m_dDimensionEndPoint; }
            set
            {
                if (m_dDimensionEndPoint != null)
                    m_dDimensionEndPoint = null;
                m_dDimensionEndPoint = (double[])value.Clone();
            }
        }
        /// <summary>
        /// Setting this leaves DimVertDir alone until the constructor or Initialise copies it
        /// across.
        /// </summary>
        public double[] DimTextVertDir
        {
            get { return m_dTextVerticalDir; }
            set
            {
                if (m_dTextVerticalDir != null)
                    m_dTextVerticalDir = null;
                m_dTextVerticalDir = (double[])value.Clone();
            }
        }
        /// <summary>
        /// The getter returns the stored array itself. ReOrientText and EvaluateExtensionLineParams
        /// change its values through that reference instead of assigning a new array.
        /// </summary>
        private double[] DimArrowStPt
        {
            get
            {
                return m_dDimArrowStartPoint;
            }
            set
            {
                if (m_dDimArrowStartPoint != null)
                    m_dDimArrowStartPoint = null;
                m_dDimArrowStartPoint = (double[])value.Clone();
            }
        }
        private double[] DimArrowEndPt
        {
            get { return m_dDimArrowEndPoint; }
            set
            {
                if (m_dDimArrowEndPoint != null)
                    m_dDimArrowEndPoint = null;
                m_dDimArrowEndPoint = (double[])value.Clone();
            }
        }
        private double[] DimTextStartPoint
        {
            get { return m_dTextStartPoint; }
            set
            {
                if (m_dTextStartPoint != null)
                    m_dTextStartPoint = null;
                m_dTextStartPoint = (double[])value.Clone();
            }
        }
        private double[] DimVertDir
        {
            get { return m_dVerticalDir; }
            set
            {
                if (m_dVerticalDir != null)
                    m_dVerticalDir = null;
                m_dVerticalDir = (double[])value.Clone();
            }
        }
        /// <summary>
        /// The getter exposes the live array. The radius branches of the text placement methods
        /// overwrite or negate its components in place.
        /// </summary>
        public double[] DimTextDir
        {
            get { return m_dTextDir; }
            set
            {
                if (m_dTextDir != null)
                    m_dTextDir = null;
                m_dTextDir = (double[])value.Clone();
            }
        }
        public double[] DimNormalDir
        {
            get { return m_dNormalDir; }
            set
            {
                if (m_dNormalDir != null)
                    m_dNormalDir = null;
                m_dNormalDir = (double[])value.Clone();
            }
        }
        /// <summary>
        /// Zero and negative values are ignored. For example, setting 0 keeps the previous size.
        /// </summary>
        public double DimTextSize
        {
            get
            {
                return m_dTextSize;
            }
            set
            {
                if (value > 0)
                    m_dTextSize = value;
            }
        }
        /// <summary>
        /// One call paints every part, because it also sets the six part colours. A part colour set
        /// afterwards overrides only that part, and setting DimensionColor again overwrites every
        /// part. The first three components also form the RGB property of PMI nodes.
        /// </summary>
        public double[] DimensionColor
        {
            get { return m_dDimColor; }
            set
            {
                if (m_dDimColor != null)
                    m_dDimColor = null;
                m_dDimColor = (double[])value.Clone();
                DimTextColor = value;
                DimArrowHeadColor = value;
                DimArrowTailColor = value;
                DimArrowExtnLineColor = value;
                DimArrowSupportLineColor = value;
                DimEndPtColor = value;
            }
        }
        public double[] DimTextColor
        {
            get { return m_dTextColor; }
            set
            {
                if (m_dTextColor != null)
                    m_dTextColor = null;
                
                m_dTextColor = (double[])value.Clone();
            }
        }
        /// <summary>
        /// Drawing uses this only when it has exactly 4 components; otherwise the arrow head is
        /// red.
        /// </summary>
        public double[] DimArrowHeadColor
        {
            get { return m_dArrowColor; }
            set
            {
                m_dArrowColor = (double[])value.Clone();
            }
        }
        public double[] DimEndPtColor
        {
            get { return m_dDimEndPtColor; }
            set
            {
                m_dDimEndPtColor = (double[])value.Clone();
            }
        }
        public double[] DimArrowTailColor
        {
            get { return m_dArrowTailColor; }
            set
            {
                m_dArrowTailColor = (double[])value.Clone();
            }
        }
        public double[] DimArrowExtnLineColor
        {
            get { return m_dExtnLineColor; }
            set
            {
                m_dExtnLineColor = (double[])value.Clone();
            }
        }
        public double[] DimArrowSupportLineColor
        {
            get { return m_dSupportLineColor; }
            set
            {
                m_dSupportLineColor = (double[])value.Clone();
            }
        }
        public bool ShowDimEndPoints
        {
            get { return m_bShowEndPoints; }
            set { m_bShowEndPoints = value; }
        }
        public bool NeedExtensionLine
        {
            get { return m_bNeedExtnLine; }
            set { m_bNeedExtnLine = value; }
        }
        /// <summary>
        /// Write-only. The default of AUTOMATIC lets ComputeDimensionParams choose the placement
        /// from the available length.
        /// </summary>
        public DimensionLinePosition DimTextPreferredPosition
        {
            set { m_nDimTextPrefPos = value; }
        }
        public DimensionDisplayPreference DimDisplayPreference
        {
            set { m_nDispPref = value; }
        }
        /// <summary>
        /// The arrow points and the working vertical direction are checked here. The measured
        /// points are not, yet a constructor called with null points can still become complete: set
        /// DimensionStPt, DimensionEndPt and DimTextVertDir, then call UpdateDimensionString, whose
        /// Initialise copies them into the working fields.
        /// </summary>
        public bool EssentialParamsDefined
        {
            get
            {
                if (m_DocMembers != null && m_DocMembers.IsDataAvailable() && DimVertDir != null && DimArrowStPt != null && DimArrowEndPt != null)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Only ComputeDimensionParams sets this to true. Initialise resets it, and every draw and
        /// PMI method checks it first.
        /// </summary>
        public bool AreParamsComputed
        {
            get { return m_bIsComputationDone; }
            private set { m_bIsComputationDone = value; }
        }
        /// <summary>
        /// Constructor that initialises the DimensionArrow for a pair of points and a direction,
        /// this costructor initiates both text and arrow details with same direction
        /// </summary>
        /// <param name="cadDocument">CADDocument that holds the DisplayControl and MelveTorObject</param>
        /// <param name="dimStPt">Dimension start point</param>
        /// <param name="dimEndPt">Dimension end point</param>
        /// <param name="dVertDir">Dimension vertical direction w.r.t. text</param>
        public DRARINIXDimensionArrow(CADDocumentBase cadDocument, double[] dimStPt,
                                        double[] dimEndPt, double[] dVertDir)
        {
            // Any null argument leaves its fields null, so EssentialParamsDefined stays false
            // until those values are supplied and Initialise copies them into the working fields.
            m_DocMembers = new DocMembers(cadDocument);
            if (dimStPt != null)
            {
                this.DimensionStPt = dimStPt;
                this.DimArrowStPt = dimStPt;
            }
            if (dimEndPt != null)
            {
                this.DimensionEndPt = dimEndPt;
                this.DimArrowEndPt = dimEndPt;
            }
            if (dVertDir != null)
            {
                this.DimTextVertDir = dVertDir;
                this.DimVertDir = dVertDir;
            }
            // The id is reserved now, but no list exists until DrawDimensionDisplayItem records
            // one.
            glListId = UniqueIDGenerator.GetUniqueTag();
        }


        /// <summary>
        /// Rebuilds the working state from the caller's inputs. It undoes the point swaps,
        /// direction flips and extension offsets made by the last compute, deletes the GL list and
        /// the PMI node, and keeps text, colours, preferences and support lines.
        /// </summary>
        private void Initialise()
        {

            m_dTextDir = null;
            m_dVerticalDir = null;
            // The DimVertDir setter clones, so the flips made later do not reach DimTextVertDir.
            if (this.DimTextVertDir != null)
                this.DimVertDir = this.DimTextVertDir;
            m_dNormalDir = null;

            m_dDimArrowStartPoint = null;
            if (this.DimensionStPt != null)
                this.DimArrowStPt = this.DimensionStPt;
            m_dDimArrowEndPoint = null;
            if (this.DimensionEndPt != null)
                this.DimArrowEndPt = this.DimensionEndPt;

            m_dTextStartPoint = null;

            // New zeroed arrays are needed because EvaluateExtensionLineParams writes into them by
            // index instead of assigning.
            m_ExtLine1_StartPnt = null; m_ExtLine1_StartPnt = new double[3];
            m_ExtLine2_StartPnt = null; m_ExtLine2_StartPnt = new double[3];
            m_ExtLine1_EndPnt = null; m_ExtLine1_EndPnt = new double[3];
            m_ExtLine2_EndPnt = null; m_ExtLine2_EndPnt = new double[3];

            m_dTextLength = 0;
            m_dTextHeight = 0;
            m_dLeftArrowEndPoint = null;
            m_dRightArrowEndPoint = null;
            m_bIsComputationDone = false;
            m_bRadiusDimTextRev = false;
            // The list is deleted before a new tag is taken. Without this, DrawGlDimensions would
            // find an existing list and skip the rebuild.
            if (GlUtility.IsGLList((uint)glListId))
                GlUtility.DeleteGLList((uint)glListId);
            glListId = UniqueIDGenerator.GetUniqueTag();
            if (m_dimPmiItem != null)
            {
                m_dimPmiItem.Remove();
                m_dimPmiItem = null;
            }
        }

        /// <summary>
        /// Computes the Dimension parameters to draw the Dnamension annotation
        /// </summary>
        public bool ComputeDimensionParams()
        {
            // Null text is rejected here. An empty string passes and just produces no GL text.
            if (!this.EssentialParamsDefined || DimensionText == null)
            {
                this.AreParamsComputed = false;
                return false;
            }

            // Reorientation runs first so the length, the text direction and the extension offsets
            // are derived from the possibly swapped arrow points.
            ReOrientText();
            double dLength = MathUtil.Vector.Distance(DimArrowStPt, DimArrowEndPt);
            // Arrow points closer than 1e-6 are treated as coincident, and the method stops before
            // deriving any direction.
            if (dLength < 0.000001)
            {
                return false;
            }

            if (DimTextDir == null)
            {
                double[] dDirection = new double[3];
                Vector.FindUnitVector(DimArrowStPt, DimArrowEndPt, dDirection);
                DimTextDir = dDirection;
            }

            if (DimTextDir != null && DimVertDir != null)
            {
                // The normal is text direction cross vertical direction. For example, text (1,0,0)
                // and vertical (0,1,0) give (0,0,1).
                if (DimNormalDir == null || Vector.IsZeroVector(DimNormalDir))
                    DimNormalDir = VectorMath.VectorCross(DimTextDir, DimVertDir);
            }

            // Only LINE, and its aliases, get extension lines. This call moves the arrow points
            // outward, but dLength was measured before the move and is reused below.
            if (this.DimensionType == DimensionLineType.LINE && this.NeedExtensionLine == true)
                this.EvaluateExtensionLineParams(DimArrowStPt, DimArrowEndPt, dLength);

            // The text goes inside when the length exceeds text length plus text height. For
            // example, with length 10, text length 6 and height 2, 10 > 8 gives INSIDE; with
            // length 7 it gives OUTSIDE.
            if (m_nDimTextPrefPos == DimensionLinePosition.AUTOMATIC)
                m_nDimPosition = (dLength > (m_dTextLength + m_dTextHeight)) ?
                    DimensionLinePosition.INSIDE : DimensionLinePosition.OUTSIDE;
            else
                m_nDimPosition = m_nDimTextPrefPos;

            // GetOutsideTextParams also sets the outward tail ends that the outside drawing path
            // needs.
            if (m_nDimPosition == DimensionLinePosition.INSIDE)
                GetEnclosedTextParams();
            else
                GetOutsideTextParams();
            this.AreParamsComputed = true;
            return true;
        }

        /// <summary>
        /// Keeps text upright on screen. The arrow start and a probe point 5 units along DimVertDir
        /// are projected to screen coordinates. When the start's screen Y is greater than the
        /// probe's, the vertical direction is treated as pointing the wrong way. A radius only sets
        /// the flag, and its placement handles the flip later. Other types swap the arrow points
        /// and negate DimVertDir right here.
        /// </summary>
        private void ReOrientText()
        {
            double[] dScreenStPt = new double[3];
            double[] dScreenEndPt = new double[3];
            // The probe length only has to give a measurable screen difference; only which
            // projected Y is larger is used.
            double offSet = 5.0;
            GlUtility.ConvertGlPntToScreenPnt(DimArrowStPt, dScreenStPt);
            double[] endPt = new double[3];
            Vector.FindEndPoint(DimArrowStPt, offSet, DimVertDir, endPt);
            GlUtility.ConvertGlPntToScreenPnt(endPt, dScreenEndPt);
            if (dScreenStPt[1] > dScreenEndPt[1])
            {
                if (m_DimType == DimensionLineType.RADIUS)
                    this.m_bRadiusDimTextRev = true;
                else
                {
                    // The start is cloned before CopyTo overwrites it with the end, otherwise both
                    // points would end up equal.
                    double[] dStPt = (double[])DimArrowStPt.Clone();
                    DimArrowEndPt.CopyTo(DimArrowStPt, 0);
                    dStPt.CopyTo(DimArrowEndPt, 0);
                    this.m_bRadiusDimTextRev = true;
                    DimVertDir[0] = -DimVertDir[0];
                    DimVertDir[1] = -DimVertDir[1];
                    DimVertDir[2] = -DimVertDir[2];
                }
            }
        }

        /// <summary>
        /// Computes the points to be used to create extension lines for dimension arrows
        /// NOTE:  To avoid clutter and complexity, Extension line is assumed as the normal and
        /// in negative X direction
        /// </summary>
        private void EvaluateExtensionLineParams(double[] dStartPoint, double[] dEndPoint, double dLength)
        {
            // The extension lines start at the current arrow points, which ReOrientText may
            // already have swapped.
            for (int i = 0; i < 3; i++)
            {
                m_ExtLine1_StartPnt[i] = dStartPoint[i];
                m_ExtLine2_StartPnt[i] = dEndPoint[i];
            }

            double[] dExt_LineDir = CCECADFeatureUtility.GetExtensionLineDirection(m_ExtLine1_StartPnt,
                        m_ExtLine2_StartPnt, m_DocMembers.bIsPsKernalAvailable);
            double offsetDistance = 0.0;
            double dOffset = 0.0;
            // The extension length is one sixth of the dimension length, clamped. For example,
            // length 0.06 gives 0.01, used as is; length 0.3 gives 0.05, above 0.02, so 0.05/1.5 ≈
            // 0.0333; length 0.006 gives 0.001, below 0.002, so 0.007.
            dOffset = dLength / 6.0f;
            offsetDistance = dOffset;
            if (dOffset < 0.002)
                offsetDistance = 0.007;
            if (dOffset > 0.02)
                offsetDistance = dOffset / 1.5f;

            Vector.FindEndPoint(m_ExtLine1_StartPnt, offsetDistance, dExt_LineDir, m_ExtLine1_EndPnt);
            Vector.FindEndPoint(m_ExtLine2_StartPnt, offsetDistance, dExt_LineDir, m_ExtLine2_EndPnt);

            // The arrow points are moved to 85% of the extension length, so each extension line
            // runs 15% past the dimension line. The arrays are written in place, which is why
            // Initialise must restore them before any recompute.
            Vector.FindEndPoint(m_ExtLine1_StartPnt, offsetDistance * 0.85, dExt_LineDir, DimArrowStPt);
            Vector.FindEndPoint(m_ExtLine2_StartPnt, offsetDistance * 0.85, dExt_LineDir, DimArrowEndPt);
        }

        private void GetEnclosedTextParams()
        {
            double[] dTextLocation = new double[3];

            // Centres the text on the dimension line. For example, length 10 and text length 4
            // give offset 3, so the text spans from 3 to 7 along the line.
            double dOffset = (Vector.Distance(DimArrowStPt, DimArrowEndPt) / 2.0f) - (m_dTextLength / 2.0);

            if (dOffset > 0)
            {
                // Text and Arrows are in same direction
                double[] dDir = new double[3];
                // A reversed radius measures from the end back toward the start. It then negates
                // DimVertDir and writes the reversed direction into DimTextDir, both in place, so
                // this branch must run only once per compute; Initialise undoes it.
                if (m_DimType == DimensionLineType.RADIUS && m_bRadiusDimTextRev)
                {
                    Vector.FindUnitVector(DimArrowEndPt, DimArrowStPt, dDir);
                    Vector.FindEndPoint(DimArrowEndPt, dOffset, dDir, dTextLocation);
                    DimVertDir[0] = -DimVertDir[0];
                    DimVertDir[1] = -DimVertDir[1];
                    DimVertDir[2] = -DimVertDir[2];
                    dDir.CopyTo(DimTextDir, 0);
                }
                else
                {
                    Vector.FindUnitVector(DimArrowStPt, DimArrowEndPt, dDir);
                    Vector.FindEndPoint(DimArrowStPt, dOffset, dDir, dTextLocation);
                }
            }
            else
            {
                //Text width bigger than arrow width and there is no space for text
                //with in the arrows
                dTextLocation[0] = DimArrowStPt[0];
                dTextLocation[1] = DimArrowStPt[1];
                dTextLocation[2] = DimArrowStPt[2];
            }

            // Lifts the text off the dimension line by the measured text height along the vertical
            // direction. This applies in both branches.
            Vector.FindEndPoint(dTextLocation, this.m_dTextHeight, DimVertDir, dTextLocation);
            DimTextStartPoint = dTextLocation;
        }

        private void GetOutsideTextParams()
        {
            double[] dTextLocation = new double[3];
            // A negated copy points below the line, used to drop the text by half its height.
            double[] dVertDir = (double[])DimVertDir.Clone();
            ReverseVector(ref dVertDir);
            if (DimensionType == DimensionLineType.RADIUS)
            {
                // A reversed radius puts the text one text length plus one height past the arrow
                // end. It then makes the reversed vertical the new DimVertDir and negates
                // DimTextDir, both in place, so the text reads the other way.
                if (m_bRadiusDimTextRev)
                {

                    Vector.FindEndPoint(DimArrowEndPt, (m_dTextHeight + m_dTextLength), DimTextDir, dTextLocation);
                    Vector.FindEndPoint(dTextLocation, m_dTextHeight / 2.0, DimVertDir, dTextLocation);
                    DimVertDir.Initialize();
                    dVertDir.CopyTo(DimVertDir, 0);
                    DimTextDir[0] = -DimTextDir[0];
                    DimTextDir[1] = -DimTextDir[1];
                    DimTextDir[2] = -DimTextDir[2];
                }
                else
                {
                    // An upright radius puts the text one height past the arrow end and half a
                    // height below the line.
                    Vector.FindEndPoint(DimArrowEndPt, m_dTextHeight, DimTextDir, dTextLocation);
                    Vector.FindEndPoint(dTextLocation, m_dTextHeight / 2.0, dVertDir, dTextLocation);
                }
            }
            else
            {
                // For the other types, a left tail of GL3DSpacing times 8 extends backward from
                // the arrow start. The text begins a further text length plus half a height beyond
                // it, drops half a height, and a right tail of the same length extends forward
                // from the arrow end. This branch changes no shared direction, so DrawGlDimensions
                // can call it again with the same result.
                double[] dDir = (double[])DimTextDir.Clone();
                ReverseVector(ref dDir);
                double[] dArrEndPnt = new double[3];

                Vector.FindEndPoint(DimArrowStPt, GlUtility.GL3DSpacing * 8, dDir, dArrEndPnt);
                m_dLeftArrowEndPoint = (double[])dArrEndPnt.Clone();
                Vector.FindEndPoint(dArrEndPnt, m_dTextLength + (m_dTextHeight / 2.0f), dDir, dTextLocation);

                Vector.FindEndPoint(dTextLocation, (m_dTextHeight / 2.0), dVertDir, dTextLocation);

                Vector.FindEndPoint(DimArrowEndPt, GlUtility.GL3DSpacing * 8,
                                    DimTextDir, dArrEndPnt);
                m_dRightArrowEndPoint = (double[])dArrEndPnt.Clone();
            }
            DimTextStartPoint = dTextLocation;
        }
        /// <summary>
        /// Main function that calls individual functions to create dimension arrows 
        /// </summary>
        public void DrawDimensionDisplayItem()
        {
            // Draws nothing until ComputeDimensionParams has succeeded.
            if (!this.EssentialParamsDefined || !this.AreParamsComputed)
                return;
            if (m_nDispPref == DimensionDisplayPreference.GLDISPLAY)
                DrawGlDimensions();
            else
                DrawPMIDimension();
        }

        /// <summary>
        /// Creates the PMI node first, then records a list with the end-point markers and the
        /// node's redraw between the GL settings calls.
        /// </summary>
        private void DrawPMIDimension()
        {
            CreateDisplayItem();
            GlUtility.CreateNewList((uint)glListId);
            GlUtility.GlSettingsON();
            // With markers on, both measured points are drawn, red by default. With markers off, a
            // radius still gets its start point drawn, black by default.
            if (ShowDimEndPoints)
            {
                double[] dEndsPointColor = DimEndPtColor != null ? DimEndPtColor : new double[] { 1, 0, 0, 1 };
                if (DimensionStPt != null)
                    DrawPoint(DimensionStPt, dEndsPointColor);
                if (DimensionEndPt != null)
                    DrawPoint(DimensionEndPt, dEndsPointColor);
            }
            else if (DimensionType == DimensionLineType.RADIUS)
            {
                double[] dC1C2BlackColor = DimEndPtColor != null ? DimEndPtColor : new double[] { 0, 0, 0, 1 };
                if (DimensionStPt != null)
                    DrawPoint(DimensionStPt, dC1C2BlackColor);
            }
            if (m_dimPmiItem != null)
                m_dimPmiItem.ReDraw();
            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }

        private void DrawGlDimensions()
        {
            // An existing list means this object has already drawn. Initialise or ClearGlList must
            // delete the list before the geometry can be recorded again.
            if (GlUtility.IsGLList((uint)glListId))
                return;
            GlUtility.CreateNewList((uint)glListId);
            GlUtility.GlSettingsON();

            if (DimTextDir == null || Vector.IsZeroVector(DimTextDir))
                Vector.FindUnitVector(DimArrowStPt,DimArrowEndPt,DimTextDir);

            // Repeats the normal derivation, in case the normal was cleared or set to zero after
            // compute.
            if (DimNormalDir == null || Vector.IsZeroVector(DimNormalDir))
                DimNormalDir = VectorMath.VectorCross(DimTextDir, DimVertDir);

            if (ShowDimEndPoints)
            {
                double[] dEndsPointColor = DimEndPtColor != null ? DimEndPtColor : new double[] { 1, 0, 0, 1 };
                DrawPoint(DimensionStPt, dEndsPointColor);
                DrawPoint(DimensionEndPt, dEndsPointColor);
            }

            switch (DimensionType)
            {
                case DimensionLineType.LINE:
                    DrawLineDimesion();
                    break;
                case DimensionLineType.DIAMETER:
                    // GetOutsideTextParams is called again for an outside diameter. Its non-radius
                    // branch rewrites the same tail ends and text anchor from unchanged inputs.
                    if (m_nDimPosition == DimensionLinePosition.OUTSIDE)
                        GetOutsideTextParams();
                    DrawDimensionLine();
                    break;
                case DimensionLineType.RADIUS:
                    DrawRadiusDimension();
                    break;
            }

            // The text matrix is built from the anchor, the text direction, the current vertical
            // direction and the normal, so any flips made during compute show up here.
            if (this.DimensionText.Length > 0)
            {
                double[] dTransformedMatrix = new double[16];
                GlUtility.Set3DTextTransfMatrix(DimTextStartPoint, DimTextDir, DimVertDir, DimNormalDir, ref dTransformedMatrix);
                //Create a alpha value with a non '0' value to Draw the annotation note
                float[] f4dColor = new float[4] { 0, 0, 0, 1 };
                // Only a 4-component text colour is used, and its alpha is never copied, so the
                // text is always opaque.
                if (DimTextColor != null && DimTextColor.GetLength(0) == 4)
                {
                    f4dColor[0] = (float)DimTextColor[0]; f4dColor[1] = (float)DimTextColor[1]; f4dColor[2] = (float)DimTextColor[2];
                }
                GlUtility.Draw3DAnnotationNotes(DimTextStartPoint, f4dColor, DimensionText, dTransformedMatrix, DimTextDir);
            }
            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }

        /// <summary>
        /// Function that shows all dimension annotations over the already drawn
        /// position. Function can only be called after "DrawDimensionDisplayItem()"
        /// function is called once after CAD document display has been cleared.
        /// </summary>
        public bool ShowDimensionArrow()
        {
            // Replays the recorded list and returns false when none exists, for example before the
            // first draw or after ClearGlList.
            if (GlUtility.IsGLList((uint)glListId))
            {
                gl.CallList((uint)this.glListId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the list id and the computed flag, so the next DrawDimensionDisplayItem records a
        /// new list under the same id without recomputing.
        /// </summary>
        public void ClearGlList()
        {
            if (GlUtility.IsGLList((uint)glListId))
                GlUtility.DeleteGLList((uint)glListId);
            if (m_dimPmiItem != null)
            {
                m_dimPmiItem.Remove();
                m_dimPmiItem = null;
            }
        }

        /// <summary>
        /// Function to update the dimension string and redraw it. 
        /// </summary>
        /// <param name="sDimStr">string with the new dimension string</param>
        public void UpdateDimensionString(string sDimStr)
        {
            // Initialise runs before the text is set because it zeroes the text measures. Setting
            // the text first would lose them. If the compute fails, the draw call returns without
            // drawing.
            Initialise();
            DimensionText = sDimStr;
            this.AreParamsComputed = false;
            ComputeDimensionParams();
            DrawDimensionDisplayItem();
        }
        /// <summary>
        /// Draws Arrow , Tail and the text for Radius based dimension
        /// </summary>
        private void DrawRadiusDimension()
        {
            // The tail runs from the arrow end to the arrow start, and the head is drawn at the
            // arrow end pointing toward the start. The start gets a black point because null
            // selects the default colour.
            DrawTailLine(DimArrowEndPt, DimArrowStPt);
            DrawArrowHead(DimArrowEndPt, DimArrowStPt);
            DrawPoint(DimArrowStPt, null);
        }
        /// <summary>
        /// Draw Dimension , Arrows , Text for a length based Arrow
        /// </summary>
        private void DrawLineDimesion()
        {
            // Order matters: the outside tail ends must exist before DrawDimensionLine uses them.
            // Support lines are drawn only on this LINE path, while PMI export includes them for
            // any type.
            if (m_nDimPosition == DimensionLinePosition.OUTSIDE)
                GetOutsideTextParams();
            if (NeedExtensionLine)
                DrawExtensionLines();
            if (m_Extn1SprtLn.Count > 0)
            {
                DrawGlSupportLine(m_Extn1SprtLn);
            }
            if (m_Extn2SprtLn.Count > 0)
            {
                DrawGlSupportLine(m_Extn2SprtLn);
            }
            DrawDimensionLine();
        }

        private void DrawGlSupportLine(ArrayList supportLine)
        {
            if (supportLine.Count < 1)
                return;
            // Only the first four components are used when more than three are given; otherwise
            // the line is red.
            if (this.DimArrowSupportLineColor != null && this.DimArrowSupportLineColor.Length > 3)
                gl.Color4d(DimArrowSupportLineColor[0], DimArrowSupportLineColor[1],
                        DimArrowSupportLineColor[2], DimArrowSupportLineColor[3]);
            else
                gl.Color4d(1.0, 0.0, 0.0, 1.0);

            // The current line width is read and restored afterwards, so lines drawn later keep
            // their width.
            double[] lineWidth = new double[1];
            gl.GetDoublev(gl.GL_LINE_WIDTH, lineWidth);
            gl.LineWidth(1.0f);
            for (int i = 0; i < supportLine.Count; i++)
            {
                SupportLineDetail supDet = (SupportLineDetail)supportLine[i];

                gl.Begin(gl.GL_LINE_STRIP);
                gl.Vertex3d(supDet.esStPt.X, supDet.esStPt.Y, supDet.esStPt.Z);
                gl.Vertex3d(supDet.esEndPt.X, supDet.esEndPt.Y, supDet.esEndPt.Z);
                gl.End();
            }
            gl.LineWidth((float)(lineWidth[0]));
        }

        private void DrawDimensionLine()
        {
            // Inside: one tail joins the arrow points, with a head at each end. Outside: each
            // arrow point gets a tail out to its outward end and a head at the arrow point.
            if (m_nDimPosition == DimensionLinePosition.INSIDE)
            {
                DrawTailLine(DimArrowStPt, DimArrowEndPt);
                DrawArrowHead(DimArrowStPt, DimArrowEndPt);
                DrawArrowHead(DimArrowEndPt, DimArrowStPt);
            }
            else
            {
                DrawTailLine(DimArrowStPt, m_dLeftArrowEndPoint);
                DrawArrowHead(DimArrowStPt, m_dLeftArrowEndPoint);

                DrawTailLine(DimArrowEndPt, m_dRightArrowEndPoint);
                DrawArrowHead(DimArrowEndPt, m_dRightArrowEndPoint);
            }
        }

        private void DrawExtensionLines()
        {
            if (this.DimArrowExtnLineColor != null && this.DimArrowExtnLineColor.Length > 3)
                gl.Color4d(DimArrowExtnLineColor[0], DimArrowExtnLineColor[1],
                        DimArrowExtnLineColor[2], DimArrowExtnLineColor[3]);
            else
                gl.Color4d(1.0, 0.0, 0.0, 1.0);

            double[] lineWidth = new double[1];
            gl.GetDoublev(gl.GL_LINE_WIDTH, lineWidth);
            gl.LineWidth(1.0f);
            gl.Begin(gl.GL_LINE_STRIP);
            gl.Vertex3d(m_ExtLine1_StartPnt[0], m_ExtLine1_StartPnt[1], m_ExtLine1_StartPnt[2]);
            gl.Vertex3d(m_ExtLine1_EndPnt[0], m_ExtLine1_EndPnt[1], m_ExtLine1_EndPnt[2]);
            gl.End();
            gl.Begin(gl.GL_LINE_STRIP);
            gl.Vertex3d(m_ExtLine2_StartPnt[0], m_ExtLine2_StartPnt[1], m_ExtLine2_StartPnt[2]);
            gl.Vertex3d(m_ExtLine2_EndPnt[0], m_ExtLine2_EndPnt[1], m_ExtLine2_EndPnt[2]);
            gl.End();
            gl.LineWidth((float)(lineWidth[0]));
        }
        /// <summary>
        /// Draw ARROW (V) shape at the arrow point
        /// </summary>
        /// EXTENSION LINE   DIMENSION LINE   EXTENSION LINE
        ///      |           V        V       |
        ///      |            V      V        |
        ///      |             V    V         |
        ///      |              V  V          |
        ///      |               VV           |
        private void DrawArrowHead(double[] dArrowStPt, double[] dArrowEndPt)
        {
            // Triangle vertices for a head at dArrowStPt, whose direction is the unit vector
            // toward dArrowEndPt. GlUtility computes them using the current vertical direction.
            double[] dTail1Pt = new double[3];
            double[] dTail2Pt = new double[3];
            double[] dTriPt = new double[3];
            double[] dUnitDir = new double[3];
            // Vector points in the REALISTIC PERSPECTIVE, where Z is screen normal 
            Vector.FindUnitVector(dArrowStPt, dArrowEndPt, dUnitDir);
            GlUtility.Get3DArrowPoints(dArrowStPt, DimVertDir, dUnitDir, dTail1Pt, dTail2Pt, dTriPt);
            if (DimArrowHeadColor != null && DimArrowHeadColor.GetLength(0) == 4)
                gl.Color4d(DimArrowHeadColor[0], DimArrowHeadColor[1], DimArrowHeadColor[2], DimArrowHeadColor[3]);
            else
                gl.Color4d(1.0, 0.0, 0.0, 1.0);
            //Disable the Visibility checking for drawing arrow and tail,because the arrow and tail are created on same plane
            gl.Disable(gl.GL_CULL_FACE);
            gl.Begin(gl.GL_TRIANGLES);
            gl.Vertex3d(dTail1Pt[0], dTail1Pt[1], dTail1Pt[2]);
            gl.Vertex3d(dTail2Pt[0], dTail2Pt[1], dTail2Pt[2]);
            gl.Vertex3d(dTriPt[0], dTriPt[1], dTriPt[2]);
            gl.End();
            // Culling is switched on afterwards whatever its earlier state.
            gl.Enable(gl.GL_CULL_FACE);
        }
        /// <summary>
        /// Draw (-)shape at the OutsideText position
        /// </summary>
        /// EXTENSION LINE   DIMENSION LINE   EXTENSION LINE
        ///      |           -- -- -- -- --            |
        private void DrawTailLine(double[] dStPt, double[] dEndPt)
        {
            // Uses the tail colour only when it has exactly 4 components; otherwise the tail is
            // red.
            if (DimArrowTailColor != null && DimArrowTailColor.GetLength(0) == 4)
                gl.Color4f((float)DimArrowTailColor[0], (float)DimArrowTailColor[1],
                            (float)DimArrowTailColor[2], (float)DimArrowTailColor[3]);
            else
                gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);

            double[] lineWidthTwd = new double[1];
            /* LINE WIDTH steered by user not required.All objects will be drawn with width=1 */
            gl.GetDoublev(gl.GL_LINE_WIDTH, lineWidthTwd);
            gl.LineWidth(1.0f);
            gl.Begin(gl.GL_LINE_STRIP);
            gl.Vertex3d(dStPt[0], dStPt[1], dStPt[2]);
            gl.Vertex3d(dEndPt[0], dEndPt[1], dEndPt[2]);
            gl.End();
            gl.LineWidth((float)(lineWidthTwd[0]));

        }
        /// <summary>
        /// Draw point at the dimension end point
        /// </summary>
        private void DrawPoint(double[] position, double[] ptColor)
        {
            // The current point size is saved and restored around the fixed 6-pixel point.
            double[] lineWidth = new double[1];
            gl.GetDoublev(gl.GL_POINT_SIZE, lineWidth);

            // A null colour or one with fewer than four components gives opaque black.
            if (ptColor != null && ptColor.Length >= 4)
                gl.Color4d(ptColor[0], ptColor[1], ptColor[2], ptColor[3]);
            else
                gl.Color4d(0.0, 0.0, 0.0, 1.0);

            gl.PointSize(6.0f);
            gl.Begin(gl.GL_POINTS);
            gl.Vertex3d(position[0], position[1], position[2]);
            gl.End();

            gl.PointSize((float)lineWidth[0]);
        }

        /// <summary>
        /// Any earlier node is removed first, so each call leaves at most one PMI node held by this
        /// object. A new node is made only once the parameters are computed.
        /// </summary>
        public void CreateDisplayItem()
        {
            if (m_dimPmiItem != null)
            {
                m_dimPmiItem.Remove();
                m_dimPmiItem = null;
            }
            if (!this.EssentialParamsDefined || !this.AreParamsComputed)
                return;

            bool bIsExist = false;
            string sDocFolderPath = null;
            if (m_DocMembers.m_ExchangeObject.xmlmanager != null)
                sDocFolderPath = m_DocMembers.m_ExchangeObject.xmlmanager.GetDocumentFolderPath();

            // A FileItemNode named Dimension is created only as a parent for the PMI node, called
            // Note, and is not attached to the document tree here.
            FileItemNode fileItemNode = new FileItemNode("Dimension");
            FileItemObject fileItemObject = new FileItemObject("Dimension", 1, sDocFolderPath);
            fileItemNode.OriginalDataObject = fileItemObject;
            fileItemObject.TreeNodes.Add(fileItemNode);
            fileItemNode.CreateEsDataObject(false);

            FileItemNode fileNode = m_DocMembers.m_RootNode;
            fileItemNode.SetUnit(fileNode.GetFileUnit());
            NODETYPE ndT = NODETYPE.NODETYPE_ACTIVOBJECT;
            ESCCEGenericPMIDimension drarinixGenericPMINode = new ESCCEGenericPMIDimension();
            double dDispConvFactor = m_DocMembers.m_dDispConvFactor;
            double dUnitConvFactor = UnitConvert.GetUnitConversionFactor(fileNode.GetFileUnit());
            m_dimPmiItem = m_DocMembers.m_ExchangeObject.CreateNewNode(fileItemNode, ndT, "Note",
                                     ref bIsExist) as PMIItemNode;

            // The colour is written as text from the first three components. For example,
            // {1,0,0,1} gives RGB(1,0,0).
            if (DimensionColor != null)
                m_dimPmiItem.AddInternalProperty(UnifiedInterop.PROPERTY.PROP_COLOR,
                        "RGB(" + DimensionColor[0].ToString() + "," + DimensionColor[1].ToString()
                        + "," + DimensionColor[2].ToString() + ")", 0, UnifiedInterop.VALUE_TYPE.VT_INT);
             else
                m_dimPmiItem.AddInternalProperty(UnifiedInterop.PROPERTY.PROP_COLOR, "RGB(1.0,1.0,1.0)", 0, UnifiedInterop.VALUE_TYPE.VT_INT);

            m_dimPmiItem.SetEsDataSubtype(ESDATASUBTYPE.Dimension);

            // The text frame matrix defines the dimension plane. Its inverse expresses every
            // exported point and direction in that plane's coordinates.
            double[] plane = new double[16];
            GlUtility.Set3DTextTransfMatrix(DimTextStartPoint, DimTextDir,
                                    DimVertDir, DimNormalDir, ref plane);

            drarinixGenericPMINode.DimensionPlane = (double[])plane.Clone();
            double[,] dimPlane = new double[4, 4];
            MathUtil.Matrix4X4.CreateTransformationMatrix(plane, ref dimPlane);

            double[,] invDimPlane = new double[4, 4];
            MathUtil.Matrix4X4.GetInverseMatrix(dimPlane, ref invDimPlane);

            SetDimensionType(ref drarinixGenericPMINode);
            drarinixGenericPMINode.DimensionID = 0;
            drarinixGenericPMINode.DimensionInfo = new ESCCEDimensionInfo();
            FillDimensionInfo(ref drarinixGenericPMINode.DimensionInfo, invDimPlane, dUnitConvFactor);

            drarinixGenericPMINode.IsViewNormal = 0;
            drarinixGenericPMINode.PMIType = ESDATASUBTYPE.Dimension;

            //To enable the visibility of PMI Dimension data node
            m_dimPmiItem.ISVISIBILE = 1;

            //Transform global Transformation Matrix to PMIdimensionNodes
            double[,] transformation = fileNode.GetTransformation_Cum();
            // When the root node has a cumulative transformation, the data is first taken back
            // through its inverse at scale 1.
            if (transformation != null)
            {
                double[,] inverseTransformation = new double[4, 4];
                MathUtil.Matrix4X4.GetInverseMatrix(transformation, ref inverseTransformation);
                if (inverseTransformation != null)
                    drarinixGenericPMINode = drarinixGenericPMINode.GetTransformed(inverseTransformation, 1.0);
            }
            else
                transformation = new double[4, 4];

            // The matrix is set to identity, so the following GetTransformed call only rescales by
            // the inverse unit conversion factor.
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    transformation[i, j] = i == j ? 1 : 0;

            //Transorm coordinate system to MetreUnit for ES kernel calculations
            dDispConvFactor = UnitConvert.GetUnitConversionFactor(fileNode.GetFileUnit());
            drarinixGenericPMINode = drarinixGenericPMINode.GetTransformed(transformation, 1 / dDispConvFactor);

            DRARINIXGenericPMIDimension drarinixGenericPMIData = drarinixGenericPMINode.Clone2();
            m_dimPmiItem.SetPMIDimensionData(ref drarinixGenericPMIData);
            m_dimPmiItem.CreateDisplayItem();
        }
        
        /// <summary>
        /// Like CreateDisplayItem, but the node goes straight under the root file node, named from
        /// the next data-object id (for example, id 7 gives Dimension7). The document is marked
        /// modified and the node is added to the display control's nodes. This object keeps no
        /// reference to it, so ClearGlList and ReleaseMemory leave it in place.
        /// </summary>
        public bool CreateDimensionNode()
        {
            if (!this.EssentialParamsDefined || !this.AreParamsComputed)
                return false;
            FileItemNode fileNode = m_DocMembers.m_RootNode;
            bool bIsExist = false;
            string sDocFolderPath = null;
            if (m_DocMembers.m_ExchangeObject.xmlmanager != null)
                sDocFolderPath = m_DocMembers.m_ExchangeObject.xmlmanager.GetDocumentFolderPath();

            NODETYPE ndT = NODETYPE.NODETYPE_ACTIVOBJECT;
            PMIItemNode pmiItemNode = null;
            ESCCEGenericPMIDimension drarinixGenericPMINode = new ESCCEGenericPMIDimension();
            double dDispConvFactor = m_DocMembers.m_dDispConvFactor;
            double dUnitConvFactor = UnitConvert.GetUnitConversionFactor(fileNode.GetFileUnit());

            int iDimNodeID = fileNode.GetEsDataObject().GetNextID();
            string sDimNodeID = "Dimension" + iDimNodeID.ToString();
            pmiItemNode = m_DocMembers.m_ExchangeObject.CreateNewNode(fileNode, ndT, sDimNodeID,
                                     ref bIsExist) as PMIItemNode;

            pmiItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.PROP_NAME, sDimNodeID, 0, UnifiedInterop.VALUE_TYPE.VT_INT);

            if (DimensionColor != null)
                pmiItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.PROP_COLOR,
                        "RGB(" + DimensionColor[0].ToString() + "," + DimensionColor[1].ToString()
                        + "," + DimensionColor[2].ToString() + ")", 0, UnifiedInterop.VALUE_TYPE.VT_INT);
            else
                pmiItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.PROP_COLOR,
                   "RGB(1.0,1.0,1.0)", 0, UnifiedInterop.VALUE_TYPE.VT_INT);
            pmiItemNode.SetEsDataSubtype(ESDATASUBTYPE.Dimension);

            double[] plane = new double[16];
            GlUtility.Set3DTextTransfMatrix(DimTextStartPoint, DimTextDir,
                                    DimVertDir, DimNormalDir, ref plane);

            drarinixGenericPMINode.DimensionPlane = (double[])plane.Clone();
            double[,] dimPlane = new double[4, 4];
            MathUtil.Matrix4X4.CreateTransformationMatrix(plane, ref dimPlane);

            double[,] invDimPlane = new double[4, 4];
            MathUtil.Matrix4X4.GetInverseMatrix(dimPlane, ref invDimPlane);
            SetDimensionType(ref drarinixGenericPMINode);
            drarinixGenericPMINode.DimensionID = 0;
            drarinixGenericPMINode.DimensionInfo = new ESCCEDimensionInfo();
            FillDimensionInfo(ref drarinixGenericPMINode.DimensionInfo, invDimPlane, dUnitConvFactor);

            drarinixGenericPMINode.IsViewNormal = 0;
            drarinixGenericPMINode.PMIType = ESDATASUBTYPE.Dimension;

            //Refresh the complete cad document 
            fileNode.OriginalDataObject.ISMODIFIED=true;
            //Transform global Transformation Matrix to PMIdimensionNodes
            double[,] transformation = fileNode.GetTransformation_Cum();
            if (transformation != null)
            {
                double[,] inverseTransformation = new double[4, 4];
                MathUtil.Matrix4X4.GetInverseMatrix(transformation, ref inverseTransformation);
                if (inverseTransformation != null)
                    drarinixGenericPMINode = drarinixGenericPMINode.GetTransformed(inverseTransformation, 1.0);
            }
            else
                transformation = new double[4, 4];

            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    transformation[i, j] = i == j ? 1 : 0;

            dDispConvFactor = UnitConvert.GetUnitConversionFactor(fileNode.GetFileUnit());
            //Transorm coordinate system to MetreUnit for ES kernel calculations
            drarinixGenericPMINode = drarinixGenericPMINode.GetTransformed(transformation, 1 / dDispConvFactor);

            DRARINIXGenericPMIDimension drarinixGenericPMIData = drarinixGenericPMINode.Clone2();
            pmiItemNode.SetPMIDimensionData(ref drarinixGenericPMIData);
            pmiItemNode.CreateDisplayItem();
            // Adding the node to the display list lets the display control draw it with the rest
            // of the document.
            m_DocMembers.m_dispCtrl.m_DisplayNodes.Add(pmiItemNode);

            return true;
        }

        /// <summary>
        /// DIAMETER maps to the diameter type, and LINE (with its aliases) and RADIUS map to
        /// linear. The radius look comes from the single arrow that FillDimensionLineDetails
        /// writes.
        /// </summary>
        private void SetDimensionType(ref ESCCEGenericPMIDimension drarinixGenericPMINode)
        {
            switch (DimensionType)
            {
                case DimensionLineType.DIAMETER:
                    drarinixGenericPMINode.DimensionType = UnifiedInterop.DRARINIX_DIMENSION_TYPE.DRARINIX_DIM_DIAMETER;
                    break;
                case DimensionLineType.LINE:
                case DimensionLineType.RADIUS:
                    drarinixGenericPMINode.DimensionType = UnifiedInterop.DRARINIX_DIMENSION_TYPE.DRARINIX_DIM_LINEAR;
                    break;
            }
        }
        /// <summary>
        /// Fills the text, extension-line and dimension-line parts, then marks the dimension as
        /// having no tolerance and no dual text.
        /// </summary>
        unsafe void FillDimensionInfo(ref ESCCEDimensionInfo DimensionInfo, double[,] InverTransformation,
                                                double dUnitConvFact)
        {
            FillMainTextDetails(ref DimensionInfo.drarinixDimMainText, InverTransformation, dUnitConvFact);
            FillExtensionLineDetails(ref DimensionInfo.drarinixDimExtensionLineDetail, InverTransformation);
            FillDimensionLineDetails(ref DimensionInfo.drarinixDimLineDetail, InverTransformation);
            
            DimensionInfo.drarinixDimMainTol.DimTolType = UnifiedInterop.DRARINIX_TOLERENCE_TYPE.DRARINIX_TOLERENCE_NONE;
            DimensionInfo.drarinixDimMainTol.HasTolerence = 0;     //Flase
            DimensionInfo.drarinixDimMainTol.NoTolTextLine = 0;      //No tolereance
            DimensionInfo.drarinixDimMainTol.TolerenceValue = null;
            DimensionInfo.drarinixDimMainTol.TolTextLineCollection = null;

            DimensionInfo.drarinixDimDualText.NoText = 0;
            DimensionInfo.drarinixDimDualTol.HasTolerence = 0;

            DimensionInfo.drarinixDimensionTextDualPos = UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIM_DUAL_TEXTPOS_AFTER;
        }

        private unsafe void FillDimensionLineDetails(ref ESCCEDimensionLineInfo drarinixDimLineDetail, double[,] InverTransformation)
        {
            double[] dCnvStPnt = new double[3], dCnvEndPnt = new double[3];
            switch (DimensionType)
            {
                case DimensionLineType.LINE:
                case DimensionLineType.DIAMETER:
                    // Inside placement makes both end arrows known and closed-filled. The line
                    // then runs between the arrow points with extension lines, or between the
                    // measured points without them.
                    drarinixDimLineDetail.IsPrefixSufixKnown = (m_nDimPosition == DimensionLinePosition.OUTSIDE) ? 0 : 1;
                    if (m_nDimPosition == DimensionLinePosition.INSIDE)
                    {
                        drarinixDimLineDetail.IsPrefixSufixKnown = 1;
                        drarinixDimLineDetail.DimLinePreFixSideArrow.ArrowType = UnifiedInterop.DRARINIX_ARROW_TYPE.DRARINIX_CLOSED_FILLED_ARROW;
                        drarinixDimLineDetail.DimLineSufFixSideArrow.ArrowType = UnifiedInterop.DRARINIX_ARROW_TYPE.DRARINIX_CLOSED_FILLED_ARROW;
                        double[] dStPnt = (double[])(this.NeedExtensionLine ? DimArrowStPt : DimensionStPt).Clone();
                        dCnvStPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, dStPnt);
                        double[] dEndPnt = (double[])(this.NeedExtensionLine ? DimArrowEndPt : DimensionEndPt).Clone();
                        dCnvEndPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, dEndPnt);
                    }
                    else
                    {
                        // Outside placement exports the outer tail ends as the line's end points.
                        // The two arrows sit at the inner points, and their angles come from
                        // IsArrowReversed.
                        drarinixDimLineDetail.IsPrefixSufixKnown = 0;
                        dCnvStPnt = VectorMath.Point3DTran(InverTransformation, m_dLeftArrowEndPoint);
                        dCnvEndPnt = VectorMath.Point3DTran(InverTransformation, m_dRightArrowEndPoint);
                        double[] arrowPnt = (double[])m_dLeftArrowEndPoint.Clone();
                        arrowPnt = VectorMath.Point3DTran(InverTransformation, (double[])(this.NeedExtensionLine ? DimArrowStPt : DimensionStPt).Clone());
                        FillPreFixArrowDetails(arrowPnt, ref drarinixDimLineDetail);
                        arrowPnt = VectorMath.Point3DTran(InverTransformation, (double[])(this.NeedExtensionLine ? DimArrowEndPt : DimensionEndPt).Clone());
                        FillSufFixArrowDetails(arrowPnt, ref drarinixDimLineDetail);
                    }
                    break;
                case DimensionLineType.RADIUS:
                    // A radius exports only the suffix arrow, placed at the transformed end point.
                    drarinixDimLineDetail.IsPrefixSufixKnown = 0;
                    double[] pnt = this.NeedExtensionLine ? DimArrowStPt : DimensionStPt;
                    dCnvStPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, pnt);
                    pnt = this.NeedExtensionLine ? DimArrowEndPt : DimensionEndPt;
                    dCnvEndPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, pnt);
                    FillSufFixArrowDetails(dCnvEndPnt, ref drarinixDimLineDetail);
                    break;
            }
            drarinixDimLineDetail.NoDimensionPoint = 2;
            // Each end point gets its own unmanaged block of three doubles. The exported structure
            // holds the only pointers to these blocks.
            drarinixDimLineDetail.DimEndPoints = (ESCCE_Point*)Marshal.AllocHGlobal(sizeof(ESCCE_Point) * 2).ToPointer();
            drarinixDimLineDetail.DimEndPoints[0].DRARINIXNoPoints = 3;
            drarinixDimLineDetail.DimEndPoints[0].DRARINIXPointData = (double*)Marshal.AllocHGlobal(3 * sizeof(double)).ToPointer();
            drarinixDimLineDetail.DimEndPoints[1].DRARINIXNoPoints = 3;
            drarinixDimLineDetail.DimEndPoints[1].DRARINIXPointData = (double*)Marshal.AllocHGlobal(3 * sizeof(double)).ToPointer();
            for (int i = 0; i < 3; i++)
                drarinixDimLineDetail.DimEndPoints[0].DRARINIXPointData[i] = dCnvStPnt[i];
            for (int i = 0; i < 3; i++)
                drarinixDimLineDetail.DimEndPoints[1].DRARINIXPointData[i] = dCnvEndPnt[i];

            drarinixDimLineDetail.DimLineRepresentation.HasDimensionLineRepresentation = 0;
        }

        /// <summary>
        /// A radius counts as reversed when its text was not flipped. An outside line or diameter
        /// compares the measured direction, start to end, with the direction from the left tail end
        /// to the measured start. Any nonzero angle counts only when there are no extension lines.
        /// For example, after ReOrientText swaps the points the text runs end to start, the angle
        /// is π, and the arrows are reversed. Inside placements are never reversed.
        /// </summary>
        private bool IsArrowReversed()
        {
            bool bArrowRev = false;
            if (m_DimType == DimensionLineType.RADIUS)
            {
                if(m_bRadiusDimTextRev == false)
                    bArrowRev = true;
            }                    
            else if(m_nDimPosition == DimensionLinePosition.OUTSIDE)
            {
                double[] dDir = new double[3];
                Vector.FindUnitVector(DimensionStPt, DimensionEndPt, dDir);
                EsUnitVector v1 = new EsUnitVector(dDir);

                EsPoint p1 = new EsPoint((double[])DimensionStPt.Clone());
                EsPoint p2 = null;
                if (m_dLeftArrowEndPoint != null && m_nDimPosition == DimensionLinePosition.OUTSIDE)
                    p2 = new EsPoint(m_dLeftArrowEndPoint);
                else
                    p2 = new EsPoint((double[])DimensionEndPt.Clone());

                EsUnitVector v2 = (p1 - p2).GetUnitVector();

                double angle = 0.0;
                MathUtility.EsAngleBetweenUnitVectors(v1, v2, ref angle);
                if(MathUtility.EQ_0(angle, 1e-08) == false
                   && NeedExtensionLine == false)
                    bArrowRev = true;
            }
            return bArrowRev;
        }

        private unsafe void FillPreFixArrowDetails(double[] arrowPoint,
                                                ref ESCCEDimensionLineInfo drarinixDimLineDetail)
        {
            

            // The prefix angle is 0 when reversed and π otherwise, the opposite of the suffix.
            // Height is 1.5 times and width 0.25 times the text size, so size 4 gives height 6 and
            // width 1. The included angle is 25 degrees, about 0.436 radians.
            double angle = IsArrowReversed()?0.0:Math.PI;
            drarinixDimLineDetail.DimLinePreFixSideArrow.Angle = angle;
            drarinixDimLineDetail.DimLinePreFixSideArrow.ArrowType = UnifiedInterop.DRARINIX_ARROW_TYPE.DRARINIX_CLOSED_FILLED_ARROW;
            drarinixDimLineDetail.DimLinePreFixSideArrow.DirectionFlag = UnifiedInterop.DRARINIX_ARROW_DIRECTIONFLAG.DRARINIX_DIR_FINDUSINGPOINTS;
            drarinixDimLineDetail.DimLinePreFixSideArrow.Height = this.DimTextSize * 3.0 / 2.0;
            drarinixDimLineDetail.DimLinePreFixSideArrow.Width = this.DimTextSize * 3.0 / 12.0;
            drarinixDimLineDetail.DimLinePreFixSideArrow.IncludedAngle = (Math.PI / 180.0) * 25;
            drarinixDimLineDetail.DimLinePreFixSideArrow.location.DRARINIXNoPoints = 3;
            drarinixDimLineDetail.DimLinePreFixSideArrow.location.DRARINIXPointData = (double*)Marshal.AllocHGlobal(3 * sizeof(double)).ToPointer();
            for (int i = 0; i < 3; i++)
                drarinixDimLineDetail.DimLinePreFixSideArrow.location.DRARINIXPointData[i] = arrowPoint[i];
        }

        private unsafe void FillSufFixArrowDetails(double[] arrowPoint,
                                                ref ESCCEDimensionLineInfo drarinixDimLineDetail)
        {
            

            // Mirrors the prefix settings with the angle swapped: π when reversed, 0 otherwise.
            double angle = IsArrowReversed()?Math.PI:0.0;
            drarinixDimLineDetail.DimLineSufFixSideArrow.Angle = angle;
            drarinixDimLineDetail.DimLineSufFixSideArrow.ArrowType = UnifiedInterop.DRARINIX_ARROW_TYPE.DRARINIX_CLOSED_FILLED_ARROW;
            drarinixDimLineDetail.DimLineSufFixSideArrow.DirectionFlag = UnifiedInterop.DRARINIX_ARROW_DIRECTIONFLAG.DRARINIX_DIR_FINDUSINGPOINTS;
            drarinixDimLineDetail.DimLineSufFixSideArrow.Height = this.DimTextSize * 3.0 / 2.0;
            drarinixDimLineDetail.DimLineSufFixSideArrow.Width = this.DimTextSize * 3.0 / 12.0;
            drarinixDimLineDetail.DimLineSufFixSideArrow.IncludedAngle = (Math.PI / 180.0) * 25;
            drarinixDimLineDetail.DimLineSufFixSideArrow.location.DRARINIXNoPoints = 3;
            drarinixDimLineDetail.DimLineSufFixSideArrow.location.DRARINIXPointData = (double*)Marshal.AllocHGlobal(3 * sizeof(double)).ToPointer();
            for (int i = 0; i < 3; i++)
                drarinixDimLineDetail.DimLineSufFixSideArrow.location.DRARINIXPointData[i] = arrowPoint[i];
        }

        private void FillExtensionLineDetails(ref ESCCEDimensionExtensionLineInfo drarinixDimExtensionLineDetail,
                                                    double[,] InverTransformation)
        {
            // Both line counts are zeroed and nothing is allocated only when there is no extension
            // line and no support line on either side.
            if (!NeedExtensionLine && m_Extn1SprtLn.Count == 0 && m_Extn2SprtLn.Count == 0)
            {
                drarinixDimExtensionLineDetail.drarinixDimSecondExtLine.NoExtLinePoint = 0;
                drarinixDimExtensionLineDetail.drarinixDimFirstExtLine.NoExtLinePoint = 0;
                return;
            }
            drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.HasFunnel = 0;
            drarinixDimExtensionLineDetail.drarinixDimExtLineSlant = 0;
            drarinixDimExtensionLineDetail.drarinixDimExtLineThickness = 1; // 1 mm

            FillExtensionLineData(ref drarinixDimExtensionLineDetail.drarinixDimFirstExtLine,
                    InverTransformation, m_ExtLine1_StartPnt, m_ExtLine1_EndPnt, m_Extn1SprtLn);
            FillExtensionLineData(ref drarinixDimExtensionLineDetail.drarinixDimSecondExtLine,
                    InverTransformation, m_ExtLine2_StartPnt, m_ExtLine2_EndPnt, m_Extn2SprtLn);
        }

        /// <summary>
        /// Writes one extension line as a flat list of point pairs. Each support line gives a start
        /// and end pair, and the extension line itself adds a final pair when NeedExtensionLine is
        /// set on a line dimension. For example, two support lines with an extension line give 2*2+2 = 6 points:
        /// support pairs at indices 0-1 and 2-3, then the extension line at 4-5. With no support
        /// lines and no extension line the count is 0 and nothing is allocated.
        /// </summary>
        private unsafe void FillExtensionLineData(ref ESCCEExtensionLine extnLine,
                                                    double[,] InverTransformation,
                                                    double[] dExtLine_StartPnt,
                                                    double[] dExtLine_EndPnt,
                                                    ArrayList supportLine)
        {
            int iLength = supportLine.Count * 2;
            iLength = (!NeedExtensionLine || DimensionType != DimensionLineType.LINE) ? iLength : iLength + 2;
            extnLine.NoExtLinePoint = iLength;
            if (iLength == 0)
                return;
            extnLine.ExtLinePoints = (ESCCE_Point*)Marshal.AllocHGlobal(sizeof(ESCCE_Point) * (iLength)).ToPointer();
            for (int i = 0; i < iLength; i++)
            {
                extnLine.ExtLinePoints[i].DRARINIXNoPoints = 3;
                extnLine.ExtLinePoints[i].DRARINIXPointData = (double*)Marshal.AllocHGlobal(3 * sizeof(double)).ToPointer();
            }
            double[] dCnvPnt = null;
            int j = 0;
            int iPt = 0;
            // The loop writes one pair per support line and stops when either the support lines or
            // the allocated slots run out. iPt then indexes the slot pair reserved for the
            // extension line.
            for (; iPt < iLength && j < supportLine.Count; iPt += 2, j++)
            {
                SupportLineDetail supportDet = (SupportLineDetail)supportLine[j];
                dCnvPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, supportDet.esStPt.coord);
                for (int j2 = 0; j2 < 3; j2++)
                    extnLine.ExtLinePoints[iPt].DRARINIXPointData[j2] = dCnvPnt[j2];
                dCnvPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, supportDet.esEndPt.coord);
                for (int j2 = 0; j2 < 3; j2++)
                    extnLine.ExtLinePoints[iPt + 1].DRARINIXPointData[j2] = dCnvPnt[j2];
            }
            // The test matches the one that sized the array, so the extension pair is written only
            // when its two slots were allocated.
            if (NeedExtensionLine && DimensionType == DimensionLineType.LINE)
            {
                dCnvPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, dExtLine_StartPnt);
                for (int i = 0; i < 3; i++)
                    extnLine.ExtLinePoints[iPt].DRARINIXPointData[i] = dCnvPnt[i];
                dCnvPnt = MathUtil.Matrix4X4.TransformPoint(InverTransformation, dExtLine_EndPnt);
                for (int i = 0; i < 3; i++)
                    extnLine.ExtLinePoints[iPt + 1].DRARINIXPointData[i] = dCnvPnt[i];
            }
            extnLine.IsBlank = 0;
            extnLine.IsOverrun = 0;
            extnLine.IsVisible = 1;
        }

        private unsafe void FillMainTextDetails(ref ESCCEDimensionTextInfo drarinixDimMainText,
                                                    double[,] InverTransformation,
                                                    double dUnitConvFact)
        {
            // Room for three text entries is allocated, but NoText is 1 and only the first entry
            // is filled.
            drarinixDimMainText = new ESCCEDimensionTextInfo();
            drarinixDimMainText.NoText = 1;

            drarinixDimMainText.DimTextCollection = (ESCCEPMITextData*)Marshal.AllocHGlobal(sizeof(ESCCEPMITextData) * 3).ToPointer();
            drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_CalloutPosition = UnifiedInterop.DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_NONE;
            drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_CalloutType = UnifiedInterop.DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_NONE;
            drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_Direction = (double*)Marshal.AllocHGlobal(3 * sizeof(double)).ToPointer();
            double[] dUnitVector = MathUtil.VectorMath.Vector3DTran(InverTransformation, DimTextDir);
            for (int i = 0; i < 3; i++)
                drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_Direction[i] = dUnitVector[i];

            drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_Location = (double*)Marshal.AllocHGlobal(3 * sizeof(double)).ToPointer();
            double[] location = MathUtil.Matrix4X4.TransformPoint(InverTransformation, DimTextStartPoint);
            drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_Location[0] = location[0];
            drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_Location[1] = location[1];
            drarinixDimMainText.DimTextCollection[0].DRARINIX_PMIText_Location[2] = location[2];
            // Character height and size are the text size times the file's unit conversion factor.
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_CharHeight = DimTextSize * dUnitConvFact;
            //Should be the case to set the value for CCEPMIText_CharSize
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_CharSize = DimTextSize * dUnitConvFact;
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection =
                    (ESCCEPMITextInLine*)Marshal.AllocHGlobal(sizeof(ESCCEPMITextInLine)).ToPointer();
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_NoString = 1;
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection =
                    (ESCCEPMIText*)Marshal.AllocHGlobal(sizeof(ESCCEPMIText)).ToPointer();
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_Font = 0;
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_IsBold = 0;
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_IsInclined
                                                            = 0;
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_IsUnderlined
                                                            = 0;
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_FontName
                        = new ESUSERSTRING("", CollectTextSymboledString(""));
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_Size
                = DimTextSize * dUnitConvFact;
            double dDispConvFactor = m_DocMembers.m_dDispConvFactor;
            // This second assignment replaces the size set just above with 3.5/1000 times the
            // display factor, converted to Int16. For example, factor 1000 gives 3.5, which
            // Convert.ToInt16 rounds to the even value 4.
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_Size
                = System.Convert.ToInt16(3.5 / 1000 * dDispConvFactor);
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_DataInLineCollection[0].CCEPMIText_StringCollection[0].DRARINIX_PMIText_UserDataCollection
                        = new ESUSERSTRING(DimensionText, CollectTextSymboledString(DimensionText));
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_LineSpacing = 1.0;
            drarinixDimMainText.DimTextCollection[0].CCEPMIText_NoLInes = 1;
            // The position flag is 2 for outside text and 0 otherwise.
            drarinixDimMainText.DimTextPositionFlag = m_nDimPosition == DimensionLinePosition.OUTSIDE ? 2 : 0;
            drarinixDimMainText.drarinixDimTextFormat.AngleDisplayFactor = 1;
            drarinixDimMainText.drarinixDimTextFormat.DimDisplayUnit = UnifiedInterop.DIMTEXT_DISP_UNIT.DRARINIX_DIM_TXT_DISP_UNIT_CUR;
            drarinixDimMainText.drarinixDimTextFormat.IsDecimal = -1;
            double dTemp = 1.0;
            // Divides by 10 once per precision digit. For example, 3 gives 0.001, and 0 leaves
            // 1.0.
            for (int i = 0; i < m_DocMembers.m_iDocPrecession; i++)
            {
                dTemp /= 10;
            }
            drarinixDimMainText.drarinixDimTextFormat.PrecisionValue = dTemp;
            drarinixDimMainText.DimFrameDet.HasDimFrame = 0;
        }

        /// <summary>
        /// Returns one 1 for each character, so "12.5" gives "1111" and the empty string gives "".
        /// Null input returns null.
        /// </summary>
        private string CollectTextSymboledString(string m_sNoteString)
        {
            string m_sSymbol = null;
            if (m_sNoteString != null)
            {
                m_sSymbol = "";
                for (int i = 0; i < m_sNoteString.Length; i++)
                {
                    m_sSymbol += "1";
                }
                return m_sSymbol;
            }

            return m_sSymbol;
        }


        /// <summary>
        /// Adds a Support line to the Dimension parent extension line , this
        /// is to be called before the call to ComputeDimensionParams so that the support 
        /// lines will be drawn in the same order
        /// </summary>
        /// <param name="stPt">Support Line start point</param>
        /// <param name="endPt">Support Line end point</param>
        /// <param name="attachmentExtnLn">Attachment with the Extnesio line 0 or 1 only</param>

        public void AddSupportLine(double[] stPt, double[] endPt, SUPPORTLINEPARENT attachmentExtnLn)
        {
            // Both points are wrapped at once. A parent value other than the two listed members
            // adds nothing.
            SupportLineDetail line = new SupportLineDetail(stPt, endPt);
            if (attachmentExtnLn == SUPPORTLINEPARENT.EXTENSIONLINE1)
                m_Extn1SprtLn.Add(line);
            else if (attachmentExtnLn == SUPPORTLINEPARENT.EXTENSIONLINE2)
                m_Extn2SprtLn.Add(line);
        }

        /// <summary>
        /// Negates the three components in place, so the caller's array itself changes.
        /// </summary>
        private void ReverseVector(ref double[] vector)
        {
            vector[0] = -vector[0];
            vector[1] = -vector[1];
            vector[2] = -vector[2];
        }

        /// <summary>
        /// Clears every point, direction, colour and support line, removes the held PMI node and
        /// releases the document snapshot. EssentialParamsDefined is then false, so later compute
        /// and draw calls return early. The GL display list is not deleted here; ClearGlList does
        /// that.
        /// </summary>
        public void ReleaseMemory()
        {
            m_dTextDir = null;
            m_dVerticalDir = null;
            m_dTextVerticalDir = null;
            m_dNormalDir = null;

            m_dDimensionStartPoint = null;
            m_dDimensionEndPoint = null;

            m_dDimArrowStartPoint = null;
            m_dDimArrowEndPoint = null;
            m_dTextStartPoint = null;

            m_ExtLine1_StartPnt = null;
            m_ExtLine2_StartPnt = null;
            m_ExtLine1_EndPnt = null;
            m_ExtLine2_EndPnt = null;
            m_dLeftArrowEndPoint = null;
            m_dRightArrowEndPoint = null;
            m_Extn1SprtLn.Clear();
            m_Extn2SprtLn.Clear();

            m_dDimColor = null;
            m_dTextColor = null;
            m_dExtnLineColor = null;
            m_dSupportLineColor = null;
            m_dArrowTailColor = null;
            m_dArrowColor = null;
            m_dDimEndPtColor = null;

            if (m_dimPmiItem != null)
            {
                m_dimPmiItem.Remove();
                m_dimPmiItem = null;
            }

            if (m_DocMembers != null)
            {
                m_DocMembers.Release();
                m_DocMembers = null;
            }
        }
    }//End of class
}//End of module
