/*
 * Renders a dimension annotation in the view plane. It finds the callout's anchor point and
 * horizontal text direction, lays out and draws the main and dual texts, frames a stacked dual
 * group, then draws the funnel, extension lines and dimension line. DrawDimensioningTextDetails
 * places each text item by its index within the line. It formats the first item through
 * CollectMainAndDecimalValue, which splits a number at '.' into main text plus padded decimals or
 * a reduced fraction. The struct shares state across these steps: m_dCalloutLocation and
 * HorizontalDirection (filled only while null), the running m_drarinixDimensionMainTextWidth, and
 * the four frame corner fields.
 */
using System;
using System.Collections.Generic;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Class collects data and draws dimension
    /// </summary>
    public partial struct CCEPMICallout
    {
        /// <summary>
        /// Draws dimension along with dimensioning text, dimension line, extension line and funnel 
        /// </summary>
        /// <param name="drariNixDimensionInfo">ESCCEDimensionInfo containing all dimension details</param>
        internal void DrawDimension(ESCCEDimensionInfo drariNixDimensionInfo)
        {
            // get text direction
            SetDimensionTextLocationDirection(drariNixDimensionInfo.drarinixDimMainText);

            // collect location of  dimensioning text to be drawn
            double TextHight = 0;
            // TextHight is passed by ref to the main text layout, which sets it to the width of
            // the main line's first item; the tolerance routine may change it further. That value
            // is what DrawDimensionLine later receives. SetDimensionTextLocationDirection must run
            // before this because the layout starts from m_dCalloutLocation.
            bool IsMainText = true;
            // The main text must be laid out before the dual text. It sets
            // m_drarinixDimensionMainTextWidth, which the dual text uses to find where it starts.
            System.Collections.ArrayList MainTextcordinates = DrawDimensioningTextDetails(drariNixDimensionInfo.drarinixDimMainText, drariNixDimensionInfo.drarinixDimMainTol, IsMainText,
                                                                                        drariNixDimensionInfo.drarinixDimensionTextDualPos, ref TextHight);
            // The dual pass leaves m_drarinixDimensionMainTextWidth and its ref width untouched,
            // since both are written only when IsMainText is true. GetDimensionTextStartPosition
            // moves the dual start away from the main text.
            IsMainText = false;
            // if dual orientation 1of2
            double TextHight2 = 0;
            System.Collections.ArrayList DualTextcordinates = DrawDimensioningTextDetails(drariNixDimensionInfo.drarinixDimDualText, drariNixDimensionInfo.drarinixDimDualTol, IsMainText,
                                                                                        drariNixDimensionInfo.drarinixDimensionTextDualPos, ref TextHight2);
            // if dual orientation 2of2 - adjust dimension text when dual - main under sub or sub under main
            if (drariNixDimensionInfo.drarinixDimDualText.DimFrameDet.DimTextGroupDet == UnifiedInterop.DRARINIX_DIMENSION_TEXTGROUP_DET.DRARINIX_DIMENSION_TEXTGROUP_DET_DUAL_STACK)
            {
                // initialize points for dual main textcallout left and right top and bottom
                #region

                if (LeftBottom == null)
                {
                    // The corner arrays are struct fields that are allocated only once and reused
                    // on every later stacked draw.
                    LeftBottom = new double[3];
                }

                if (LeftTop == null)
                {
                    LeftTop = new double[3];
                }

                if (RightBottom == null)
                {
                    RightBottom = new double[3];
                }

                if (RightTop == null)
                {
                    RightTop = new double[3];
                }

                #endregion initialize points for dual text callout left and right top and bottom
                // The layout returns its corners in the order upper-left (1U), lower-left (1L),
                // lower-right (2L), upper-right (2U), which is why index 2 goes to RightBottom and
                // index 3 to RightTop. A corner whose item 1 or item 2 did not exist stays at the
                // zero point it was created with.
                if (MainTextcordinates != null && MainTextcordinates.Count == 4)
                {
                    CopyPoint((double[])MainTextcordinates[0], ref LeftTop);
                    CopyPoint((double[])MainTextcordinates[1], ref LeftBottom);
                    CopyPoint((double[])MainTextcordinates[2], ref RightBottom);
                    CopyPoint((double[])MainTextcordinates[3], ref RightTop);
                    MainTextcordinates.Clear();
                }
                // Without four dual corners, the frame keeps the main text's corners unchanged.
                if (DualTextcordinates != null && DualTextcordinates.Count == 4)
                {
                    #region initailize width and height
                    double SubWidth = 0, MainWidth = 0;

                    #endregion initailize width and height
                    // OVER and UNDER stack the dual text on the main text, so the frame grows
                    // along VerticalDirection. RIGHT and LEFT_AND_CENTERED place it beside the
                    // main text, so the frame grows along HorizontalDirection. Every other value,
                    // LEFT included, reaches the default case and keeps the main text's box.
                    switch (drariNixDimensionInfo.drarinixDimensionTextDualPos)//[0] Left - [1] Right -[2]Top -[3] Bottom
                    {
                        case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_OVER: //[2] --------------------------------------------
                        case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_UNDER: //[3] -------------------------------------------
                            // Gets the main and dual text width
                            MainWidth = Vector.Distance(LeftTop, RightTop);
                            // Both widths are first measured along the top edges: the main text
                            // from LeftTop to RightTop, the dual text from its corner 0 to its
                            // corner 3.
                            SubWidth = Vector.Distance((double[])DualTextcordinates[0], (double[])DualTextcordinates[3]);
                            // When the dual text is wider, the top corners are rebuilt from the
                            // dual text's top corners, lifted by the main text's left-edge length
                            // plus one text height, and MainWidth and SubWidth switch to the two
                            // left-edge lengths. Otherwise they keep the top-edge widths. After
                            // the branch, both top corners rise one spacing. Each bottom corner is
                            // then placed that sum of lengths plus two spacings and one text
                            // height along VerticalDirection. For example, lengths 2 and 3 with
                            // spacing 0.5 and text height 1 put the bottom 7 units below the top.
                            if (SubWidth > MainWidth)
                            {
                                // Main text left side       Find the width
                                MainWidth = Vector.Distance(LeftTop, LeftBottom);
                                // Dual text left side       Find the width
                                SubWidth = Vector.Distance((double[])DualTextcordinates[0], (double[])DualTextcordinates[1]);

                                // Main text left side
                                CopyPoint((double[])DualTextcordinates[0], ref LeftTop);
                                Vector.FindEndPoint(LeftTop, (MainWidth + GlUtility.GL3DTextHeight), VerticalOppositeDir, LeftTop);

                                // Main text right side
                                CopyPoint((double[])DualTextcordinates[3], ref RightTop);
                                Vector.FindEndPoint(RightTop, (MainWidth + GlUtility.GL3DTextHeight), VerticalOppositeDir, RightTop);
                            }
                            // Main text top side
                            Vector.FindEndPoint(LeftTop, GlUtility.GL3DSpacing, VerticalOppositeDir, LeftTop);
                            // Main text top side
                            Vector.FindEndPoint(RightTop, GlUtility.GL3DSpacing, VerticalOppositeDir, RightTop);

                            // Main text bottom side
                            Vector.FindEndPoint(LeftTop, (MainWidth + SubWidth + (GlUtility.GL3DSpacing * 2) + GlUtility.GL3DTextHeight),
                                                VerticalDirection, LeftBottom);
                            // Main text bottom side - right
                            Vector.FindEndPoint(RightTop, (MainWidth + SubWidth + (GlUtility.GL3DSpacing * 2) + GlUtility.GL3DTextHeight),
                                                VerticalDirection, RightBottom);
                            break;

                        case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_RIGHT:  //[1] ---------------------------------------------
                        case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_LEFT_AND_CENTERED: //[4] Default Location to be Right
                            // Side-by-side placement first compares the left-edge lengths: the
                            // main text from LeftTop to LeftBottom, the dual text from its corner
                            // 0 to its corner 1.
                            MainWidth = Vector.Distance(LeftTop, LeftBottom);
                            SubWidth = Vector.Distance((double[])DualTextcordinates[0], (double[])DualTextcordinates[1]);
                            // If the dual text is taller, the lengths switch to the top-edge
                            // widths. The left corners are then rebuilt from the dual text's left
                            // corners, moved back against HorizontalDirection by the main width so
                            // the frame still begins at the main text.
                            if (SubWidth > MainWidth)
                            {
                                MainWidth = Vector.Distance(LeftTop, RightTop);
                                SubWidth = Vector.Distance((double[])DualTextcordinates[0], (double[])DualTextcordinates[3]);
                                CopyPoint((double[])DualTextcordinates[0], ref LeftTop);
                                Vector.FindEndPoint(LeftTop, MainWidth, HorizontalOppositeDir, LeftTop);
                                CopyPoint((double[])DualTextcordinates[1], ref LeftBottom);
                                Vector.FindEndPoint(LeftBottom, MainWidth, HorizontalOppositeDir, LeftBottom);
                            }
                            // Both left corners step back one spacing. The right corners are then
                            // set from them along HorizontalDirection by MainWidth + SubWidth +
                            // two spacings, for example 4 + 3 + 1 = 8 units with spacing 0.5.
                            Vector.FindEndPoint(LeftTop, GlUtility.GL3DSpacing, HorizontalOppositeDir, LeftTop);
                            Vector.FindEndPoint(LeftBottom, GlUtility.GL3DSpacing, HorizontalOppositeDir, LeftBottom);
                            Vector.FindEndPoint(LeftTop, (MainWidth + SubWidth + (GlUtility.GL3DSpacing * 2)),
                                                HorizontalDirection, RightTop);
                            Vector.FindEndPoint(LeftBottom, (MainWidth + SubWidth + (GlUtility.GL3DSpacing * 2)),
                                                HorizontalDirection, RightBottom);
                            break;

                        default://[0] Left - [1] Right -[2]Top -[3] Bottom
                            break;
                    }
                }
                // -DualTextcordinates is dimension text group callout and DualTextcordinates contains relevant text callouts-
                DrawCalloutSymbol();//DualTextcordinates  - Draw Dimension Text Callout Frame
            }
            // If funnel, no extension line is drawn on that side
            if (drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.HasFunnel == 1)
            {
                // The funnel is drawn from the funnel details plus both extension line details
                // whenever HasFunnel is 1.
                DrawDimensionExtensionFunnel(drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel,
                                            drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimFirstExtLine,
                                           drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimSecondExtLine);
            }
            // The first extension line is drawn when visible unless the funnel side is SIDE_TWO.
            // This test reads only the side value, not HasFunnel.
            if (drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimFirstExtLine.IsVisible == 1 &&
                drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.drarinixDimExtFunnelSide != UnifiedInterop.DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_TWO)
            {
                DrawDimensionExtensionLine(drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimFirstExtLine,
                                        drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.drarinixDimExtFunnelSide);
            }
            // Likewise, the visible second extension line is skipped only when the funnel side is
            // SIDE_ONE.
            if (drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimSecondExtLine.IsVisible == 1 &&
                drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.drarinixDimExtFunnelSide != UnifiedInterop.DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_ONE)
            {
                DrawDimensionExtensionLine(drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimSecondExtLine,
                                         drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.drarinixDimExtFunnelSide);
            }
            // The dimension line comes last. It receives the main text's position flag, the width
            // from the main text pass, and the funnel width, mode and side.
            DrawDimensionLine(drariNixDimensionInfo.drarinixDimLineDetail, drariNixDimensionInfo.drarinixDimMainText.DimTextPositionFlag,
                                TextHight, drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.drarinixExtFunnelWidth,
                                drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.drarinixExtFunnelMode,
                                drariNixDimensionInfo.drarinixDimExtensionLineDetail.drarinixDimeExtFunnel.drarinixDimExtFunnelSide);
            // Release Memory
            if (MainTextcordinates != null)
            {
                MainTextcordinates = null;
            }
            if (DualTextcordinates != null)
            {
                DualTextcordinates = null;
            }
        }

        /// <summary>
        /// Sets the Dimension Text Location and Direction
        /// </summary>
        /// <param name="drariNixDimensionTextInfo">ESCCEDimensionInfo containing all dimension details</param>
        private unsafe void SetDimensionTextLocationDirection(ESCCEDimensionTextInfo drariNixDimensionTextInfo)
        {
            // Scans the text entries for the first one with at least one line and a non-zero
            // location pointer, then reads three doubles for the point and three for the direction
            // from that entry. Each field is set only while still null, so values the struct
            // already holds are kept. The inner loop never uses j, so every line of an entry reads
            // the same pointers. The break exits only that inner loop; later entries then do
            // nothing because both fields are set.
            if (drariNixDimensionTextInfo.NoText > 0)
            {
                for (int i = 0; i < drariNixDimensionTextInfo.NoText; i++)
                {
                    if (drariNixDimensionTextInfo.DimTextCollection[i].CCEPMIText_NoLInes > 0)
                    {
                        for (int j = 0; j < drariNixDimensionTextInfo.DimTextCollection[i].CCEPMIText_NoLInes; j++)
                        {
                            unsafe
                            {
                                if ((IntPtr)drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Location != IntPtr.Zero)
                                {
                                    if (m_dCalloutLocation == null)
                                    {
                                        m_dCalloutLocation = new double[3];
                                        m_dCalloutLocation[0] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Location);
                                        m_dCalloutLocation[1] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Location + 1);
                                        m_dCalloutLocation[2] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Location + 2);
                                        // The raw point is converted into view plane coordinates,
                                        // with the same array passed as source and result.
                                        MathUtil.MathUtility.TransformPointToViewPlane(PlaneDetails, m_dCalloutLocation, ref m_dCalloutLocation);
                                    }

                                    if (HorizontalDirection == null)
                                    {
                                        double[] FetchDirection = new double[3];
                                        FetchDirection[0] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Direction);
                                        FetchDirection[1] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Direction + 1);
                                        FetchDirection[2] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Direction + 2);
                                        // The direction is transformed by a 4x4 matrix built from
                                        // a copy of PlaneDetails. It is then normalized before
                                        // SetTextDirection receives it as the horizontal text
                                        // direction.
                                        double[] UpVector = new double[PlaneDetails.Length];
                                        CopyPoint(PlaneDetails, ref UpVector);
                                        double[,] TransformationMatrix = new double[4, 4];
                                        MathUtil.Matrix4X4.CreateTransformationMatrix(UpVector, ref TransformationMatrix);
                                        FetchDirection = MathUtil.VectorMath.Vector3DTran(TransformationMatrix, FetchDirection);
                                        TransformationMatrix = null;
                                        MathUtil.Vector.Normalize(ref FetchDirection);
                                        // Horizontal text is getting drawn - horizontal is the characteristic direction
                                        SetTextDirection(FetchDirection, false);
                                        FetchDirection = null;
                                        UpVector = null;
                                    }
                                    // Horizontal loaded as well as Location and plane data available
                                    if (m_dCalloutLocation != null && HorizontalDirection != null) { break; }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collect Text callout start location.
        /// </summary>
        /// <param name="TestStart">TestStart is the first text start point</param>
        /// <param name="dualTextPosition">Text position</param>
        /// <param name="IsMainText">Is the text set a Main text</param>
        /// <param name="arrayList">Collects text</param>
        /// <param name="DimTextStart">New text start to be computed here</param>
        private void GetDimensionTextStartPosition(double[] TestStart, UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION dualTextPosition, bool IsMainText,
                                                    System.Collections.ArrayList arrayList, ref double[] DimTextStart)
        {
            // Moves DimTextStart only for the dual text; for the main text the start is left as
            // given. The caller passes the same array as both TestStart and DimTextStart, so the
            // result replaces the start it was computed from.
            if (!IsMainText)
            {
                switch (dualTextPosition)
                {
                    case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_OVER:
                    case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_UNDER:
                        {
                            // OVER and UNDER both move the dual start along VerticalDirection by
                            // four text heights plus four spacings. With text height 1 and spacing
                            // 0.5, that is 6 units.
                            Vector.FindEndPoint(TestStart, ((GlUtility.GL3DTextHeight * 4) + (GlUtility.GL3DSpacing * 4)), VerticalDirection, DimTextStart);
                        } break;
                    case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_LEFT:
                    case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_RIGHT:
                    case UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_LEFT_AND_CENTERED:
                        {
                            double HorizontalTextCalloutWidth = 0.0, HorizontalTextCalloutHeight = 0.0, TextcalloutAngle = 0.0;
                            System.Collections.ArrayList textCollection = new System.Collections.ArrayList();
                            // LEFT, RIGHT and LEFT_AND_CENTERED all move along
                            // HorizontalDirection. The distance is the main text width, plus the
                            // width of item 1 of this line if present, plus two spacings. For
                            // example, main width 5, item width 2 and spacing 0.5 give 8 units.
                            if (arrayList.Count > 1 && arrayList[1] != null)
                            {
                                textCollection.Add((ESUSERSTRING)arrayList[1]);
                                FindOpenGlTextWidthHeight(textCollection, ref HorizontalTextCalloutWidth, ref HorizontalTextCalloutHeight, ref TextcalloutAngle);
                            }
                            // m_drarinixDimensionMainTextWidth must already hold the main text
                            // width, so the main text has to be drawn earlier in the same call.
                            Vector.FindEndPoint(TestStart, (m_drarinixDimensionMainTextWidth + HorizontalTextCalloutWidth + (GlUtility.GL3DSpacing * 2)), HorizontalDirection, DimTextStart);
                            textCollection.Clear();
                            textCollection = null;
                        } break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Item1 - TextStart - Additional info
        /// Item2 - TextStart - Upper
        /// Item3 - TextStart - Lower
        /// Item4 - TextCallout endpoint
        /// </summary>
        /// <param name="drariNixDimensionTextInfo">Text to be displayed</param>
        /// <param name="drariNixDimensionTolerenceInfo">Tolerance Details</param>
        /// <param name="IsMainText">Is the text a main text or the dual text</param>
        /// <param name="DualTextPos">Dual orientation 1or2</param>
        /// <param name="MainTextWidth">DxF claculates the width of the text and passes it on to form the text callout.</param>
        /// <returns>X,Y,Z Start and End Point of the Text CallOut. (For future use)</returns>
        private unsafe System.Collections.ArrayList DrawDimensioningTextDetails(ESCCEDimensionTextInfo drariNixDimensionTextInfo, ESCCEDimensionTolerenceInfo drariNixDimensionTolerenceInfo,
                                                                                    bool IsMainText, UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION DualTextPos, ref double MainTextWidth)
        {
            // Draws every item of every text entry and returns four corner points of the laid-out
            // text. CollectDimensionText gives one list of items per entry; within a line, item 0
            // is the value and items 1 to 6 are placed around it by index. Corner points are
            // assigned only while placing items 1 and 2. They stay at the zero point when a line
            // lacks those items, and later entries overwrite earlier ones.
            System.Collections.ArrayList TextCoordinationsMain = new System.Collections.ArrayList();
            double[] TextStart1U = new double[3];
            double[] TextStart1L = new double[3];
            double[] TextStart2U = new double[3];
            double[] TextStart2L = new double[3];
            double[] TotalcalloutLowerRightPoint = new double[3];
            double[] TotalcalloutLowerRightPoint2 = new double[3];

            //Collect text
            System.Collections.ArrayList[] TextArray = CollectDimensionText(drariNixDimensionTextInfo);
            //Set Text Location
            double[] DimTextStart = new double[3];
            // Entry 0 starts at the callout location found by SetDimensionTextLocationDirection,
            // so that method must have run before this one.
            CopyPoint(m_dCalloutLocation, ref DimTextStart);
            // Is text available?
            if (TextArray != null && TextArray.Length > 0)
            {
                // Color of Text
                float[] colorData = new float[4];
                // Text is drawn in the callout's RGB color with full alpha.
                colorData[0] = (float)CalloutColor.Red;
                colorData[1] = (float)CalloutColor.Green;
                colorData[2] = (float)CalloutColor.Blue;
                colorData[3] = 1;
                for (int i = 0; i < TextArray.Length; i++)
                {
                    // Every entry after the first starts from its own stored location, converted
                    // into the view plane the same way as the callout location.
                    if (i != 0)
                    {
                        DimTextStart[0] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Location);
                        DimTextStart[1] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Location + 1);
                        DimTextStart[2] = *(drariNixDimensionTextInfo.DimTextCollection[i].DRARINIX_PMIText_Location + 2);
                        MathUtil.MathUtility.TransformPointToViewPlane(PlaneDetails, DimTextStart, ref DimTextStart);
                    }
                    // Main=> Start, Left Dual =>Width, Right Dual => Height   [dualTextPosition],
                    GetDimensionTextStartPosition(DimTextStart, DualTextPos, IsMainText, TextArray[i], ref DimTextStart);
                    //Collect all symbols specified and draw every other text
                    for (int j = 0; j < TextArray[i].Count; j++)
                    {
                        // Get the width of text and callout size
                        double Width = 0.0, Height = 0.0, Angle = 0.0;
                        double WidthU = 0.0, HeightU = 0.0;
                        double[] TextStart;
                        // Items are all positioned from the same line start, each through its own
                        // TextStart array.
                        TextStart = new double[3]; CopyPoint(DimTextStart, ref TextStart);    //DimTextStart is preserved
                        // If tolerance is available, additional values are fetched to increae the width of the text
                        System.Collections.ArrayList TextCollection = new System.Collections.ArrayList();
                        // TextCollection holds only this item, so the measuring and drawing below
                        // work on one item at a time.
                        TextCollection.Add((ESUSERSTRING)TextArray[i][j]);
                        // Is tolerance available?
                        if (j == 0 && drariNixDimensionTolerenceInfo.HasTolerence == 1)
                        {
                            #region Is Tolerence

                            double TempWidth = 0;

                            // Separate NumberSequence and Sort it
                            System.Collections.ArrayList MainText = new System.Collections.ArrayList();
                            System.Collections.ArrayList Numerator = new System.Collections.ArrayList();
                            System.Collections.ArrayList Denominator = new System.Collections.ArrayList();

                            // With tolerance, item 0's width is the width of the main part plus
                            // the width of the numerator part returned by
                            // CollectMainAndDecimalValue. Only those two parts are measured here.
                            CollectMainAndDecimalValue(TextCollection, drariNixDimensionTextInfo.drarinixDimTextFormat.PrecisionValue,
                                                        drariNixDimensionTextInfo.drarinixDimTextFormat.IsDecimal, drariNixDimensionTolerenceInfo.DimTolType,
                                                        ref MainText, ref Numerator, ref Denominator);
                            FindOpenGlTextWidthHeight(MainText, ref Width, ref Height, ref Angle);
                            // Upper Limit - Increase the width of the text by the main text width

                            Height = 0;
                            Angle = 0;
                            // Height and Angle are reset so the numerator measurement starts from
                            // zero. Its width lands in TempWidth and is added to Width below.
                            FindOpenGlTextWidthHeight(Numerator, ref TempWidth, ref Height, ref Angle);

                            // Release Memory
                            MainText.Clear();
                            MainText = null;
                            Numerator.Clear();
                            Numerator = null;
                            Denominator.Clear();
                            Denominator = null;
                            Width = Width + TempWidth;
                            #endregion Is Tolerence
                        }
                        else
                        {
                            // Without tolerance, or for any item other than 0, the width, height
                            // and Angle come from measuring the item as a whole.
                            FindOpenGlTextWidthHeight(TextCollection, ref Width, ref Height, ref Angle); //set OpenglColor width and height of text
                        }

                        // A line with more than five items carries a prefix in item 5. Its width
                        // WidthU plus one spacing shifts every item of the line along
                        // HorizontalDirection, item 5 included. Case 5 then moves item 5 back by
                        // its own width plus a spacing, so when both measurements agree it ends at
                        // the line start while the other items are pushed right.
                        if (TextArray[i].Count > 5)
                        {
                            #region Calculate up prefix
                            double UpHeight = 0.0;

                            System.Collections.ArrayList UpText = new System.Collections.ArrayList();
                            UpText.Add((ESUSERSTRING)TextArray[i][5]);
                            FindOpenGlTextWidthHeight(UpText, ref WidthU, ref HeightU, ref UpHeight);
                            Vector.FindEndPoint(TextStart, WidthU + GlUtility.GL3DSpacing, HorizontalDirection, TextStart);
                            #endregion Calculate up prefix
                        }
                        // Only item 0 of the main text sets the shared width; the dual pass uses
                        // the value the main pass left.
                        if (j == 0)
                        {
                            if (IsMainText)
                            {
                                // This Width + WidthU value holds only while item 0 is being
                                // drawn. Afterwards it is replaced by MainTextWidth, which starts
                                // here as Width alone.
                                m_drarinixDimensionMainTextWidth = Width + WidthU;
                                MainTextWidth = Width;
                            }
                        }

                        // Items are positioned by index. Index 0, and any index above 6, is drawn
                        // at the start itself.
                        switch (j)
                        {
                            case 1:
                                {
                                    #region main text position
                                    // Item 1 sits before the value: the start moves back against
                                    // HorizontalDirection by the prefix width, the item's own
                                    // width and two spacings. The left corners come from this
                                    // start. The upper one is two text heights plus two spacings
                                    // against VerticalDirection; the lower one is one text height
                                    // plus two spacings along it.
                                    Vector.FindEndPoint(TextStart, WidthU + Width + (GlUtility.GL3DSpacing * 2), HorizontalOppositeDir, TextStart);
                                    // if dual ori-2of2,  adjust Dual text callout plus dimension text callout width and height
                                    if (!IsMainText && DualTextPos == UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_UNDER)
                                    {
                                        // For a dual text placed UNDER, one end of a line is
                                        // recorded two item heights plus half a spacing against
                                        // VerticalDirection. Case 2 supplies the other end and
                                        // draws the line.
                                        CopyPoint(TextStart, ref TotalcalloutLowerRightPoint);
                                        Vector.FindEndPoint(TotalcalloutLowerRightPoint, ((Height * 2) + (GlUtility.GL3DSpacing * 0.5)), VerticalOppositeDir, TotalcalloutLowerRightPoint);
                                    }

                                    // Verical 1 Text Line Up -ward (GL3DSpacing*2 for spacing)
                                    Vector.FindEndPoint(TextStart, (GlUtility.GL3DTextHeight * 2) + (GlUtility.GL3DSpacing * 2), VerticalOppositeDir, TextStart1U);
                                    // Vertical 1 Text Line Down- ward
                                    Vector.FindEndPoint(TextStart, GlUtility.GL3DTextHeight + (GlUtility.GL3DSpacing * 2), VerticalDirection, TextStart1L);
                                    #endregion main text position
                                } break;
                            case 2:
                                {
                                    // Item 2 follows the value: the start moves along
                                    // HorizontalDirection by the current main width plus one
                                    // spacing. For the main text, the width then grows by this
                                    // item, its prefix and a spacing. For example, main width 10,
                                    // item width 3, no prefix and spacing 0.5 place the item 10.5
                                    // units along and make the width 13.5 for item 6.
                                    Vector.FindEndPoint(TextStart, m_drarinixDimensionMainTextWidth + GlUtility.GL3DSpacing, HorizontalDirection, TextStart);
                                    if (IsMainText)
                                    {
                                        m_drarinixDimensionMainTextWidth = m_drarinixDimensionMainTextWidth + Width + GlUtility.GL3DSpacing + WidthU;
                                    }
                                    if (!IsMainText && DualTextPos == UnifiedInterop.DRARINIX_DIMENSION_DUAL_TEXTPOSITION.DRARINIX_DIMENSION_DUAL_TEXTPOSITION_UNDER)
                                    {
                                        CopyPoint(TextStart, ref TotalcalloutLowerRightPoint2);
                                        Vector.FindEndPoint(TotalcalloutLowerRightPoint2, ((Height * 2) + (GlUtility.GL3DSpacing * 0.5)), VerticalOppositeDir, TotalcalloutLowerRightPoint2);

                                        Vector.FindEndPoint(TotalcalloutLowerRightPoint2, Width, HorizontalDirection, TotalcalloutLowerRightPoint2);
                                        // The line joins the point recorded in case 1 to a point
                                        // at the same offset from item 2's start, extended by item
                                        // 2's width.
                                        GlUtility.Draw3DLine(TotalcalloutLowerRightPoint, 0,
                                                    TotalcalloutLowerRightPoint2, 0, PlaneDetails, colorData);
                                    }

                                    double[] TextS = new double[3];
                                    // The right corners are taken one spacing past this item's
                                    // end. They are lifted and dropped by the same amounts as the
                                    // left corners in case 1.
                                    Vector.FindEndPoint(TextStart, Width + GlUtility.GL3DSpacing, HorizontalDirection, TextS);
                                    Vector.FindEndPoint(TextS, ((GlUtility.GL3DTextHeight * 2) + (GlUtility.GL3DSpacing * 2)), VerticalOppositeDir, TextStart2U);
                                    Vector.FindEndPoint(TextS, GlUtility.GL3DTextHeight + (GlUtility.GL3DSpacing * 2), VerticalDirection, TextStart2L);
                                    TextS = null;
                                }
                                break;
                            // Items 3 and 4 keep the horizontal start and move one item height
                            // plus a spacing, against and along VerticalDirection respectively.
                            case 3: Vector.FindEndPoint(TextStart, (Height + GlUtility.GL3DSpacing), VerticalOppositeDir, TextStart); break;
                            case 4: Vector.FindEndPoint(TextStart, (Height + GlUtility.GL3DSpacing), VerticalDirection, TextStart); break;//Available in Ansi
                            case 5: Vector.FindEndPoint(TextStart, Width + GlUtility.GL3DSpacing, HorizontalOppositeDir, TextStart); break;
                            // Item 6 goes past the main width plus a spacing; for the main text,
                            // that width already includes item 2 when item 2 came first.
                            case 6: Vector.FindEndPoint(TextStart, m_drarinixDimensionMainTextWidth + GlUtility.GL3DSpacing, HorizontalDirection, TextStart); break;
                            default: break;
                        }
                        // Write/Draw Dimension Callout Text
                        if (j == 0 && drariNixDimensionTolerenceInfo.HasTolerence == 1)
                        {
                            // Item 0 with tolerance is drawn by
                            // SortandDrawDimensionalTolerenceValue, which receives MainTextWidth
                            // by ref.
                            SortandDrawDimensionalTolerenceValue(drariNixDimensionTextInfo.drarinixDimTextFormat, TextStart, TextCollection, drariNixDimensionTolerenceInfo, ref MainTextWidth);
                        }
                        else
                        {
                            // Without tolerance, item 0 goes through precision formatting unless
                            // IsDecimal is -1. Every other item is written as plain text.
                            if (j == 0 && drariNixDimensionTextInfo.drarinixDimTextFormat.IsDecimal != -1)
                            {
                                CollectTextWithPrecisionDisplaySame(TextStart, TextCollection, drariNixDimensionTextInfo.drarinixDimTextFormat, colorData,
                                                                    UnifiedInterop.DRARINIX_TOLERENCE_TYPE.DRARINIX_TOLERENCE_TYPE_NONE);
                            }
                            else
                            {
                                // Plain items are written from TextStart in the callout color.
                                WritingTextSequence(TextStart, TextCollection, colorData);
                            }
                        }
                        if (j == 0)
                        {
                            if (IsMainText)
                            {
                                // After item 0 is drawn, the main width becomes MainTextWidth, so
                                // the later offsets for items 2 and 6 start from that value.
                                m_drarinixDimensionMainTextWidth = MainTextWidth;
                            }
                        }
                        TextCollection.Clear();
                        TextCollection = null;
                        TextStart = null;
                    }
                }
            }
            DimTextStart = null;
            // Corners are added in the order upper-left, lower-left, lower-right, upper-right,
            // matching how DrawDimension copies them into the frame fields.
            TextCoordinationsMain.Add(TextStart1U);
            TextCoordinationsMain.Add(TextStart1L);
            TextCoordinationsMain.Add(TextStart2L);
            TextCoordinationsMain.Add(TextStart2U);
            // The frame around the text is drawn only when HasDimFrame is 1. It uses these corners
            // and the collected items.
            if (drariNixDimensionTextInfo.DimFrameDet.HasDimFrame == 1)
            {
                DrawDimensionTextCallout(drariNixDimensionTextInfo, drariNixDimensionTolerenceInfo, TextArray, IsMainText, DualTextPos, TextCoordinationsMain);
            }
            TextStart1U = null;
            TextStart1L = null;
            TextStart2U = null;
            TextStart2L = null;
            TotalcalloutLowerRightPoint = null;
            TotalcalloutLowerRightPoint2 = null;
            // Each entry's item list is cleared after drawing; only the corner list is returned.
            if (TextArray != null)
            {
                for (int i = 0; i < TextArray.Length; i++)
                {
                    if (TextArray[i] != null)
                    {
                        TextArray[i].Clear();
                        TextArray[i] = null;
                    }
                }
                TextArray = null;
            }
            // The list holds four points whenever this is reached, even if no text was collected.
            return TextCoordinationsMain;
        }

        /// <summary>
        /// If Dimension value is Decimal, all text has same height and width. Dimension text to be same except the symbol prefix and suffix
        /// Decimal numbers are to be aligned one below the other
        /// </summary>
        /// <param name="TextSartLocation">Start Position</param>
        /// <param name="TextArrayList">CallOut</param>
        /// <param name="drarinixDimTextFormat">Precision and decimal format of the text</param>
        /// <param name="colorData">Color of the Text</param>
        /// <param name="drarinixTolerenceType">Tolerance type decimal</param>
        private void CollectTextWithPrecisionDisplaySame(double[] TextSartLocation, System.Collections.ArrayList TextArrayList, ESCCEDimensionTextFormat drarinixDimTextFormat, float[] colorData, UnifiedInterop.DRARINIX_TOLERENCE_TYPE drarinixTolerenceType)
        {
            // Draws one number as a main part followed by its fractional part. For IsDecimal 1,
            // the padded decimals follow the main text directly; otherwise a numerator and a
            // denominator are stacked around a bar.
            System.Collections.ArrayList MainText = new System.Collections.ArrayList();
            System.Collections.ArrayList Numerator = new System.Collections.ArrayList();
            System.Collections.ArrayList Denominator = new System.Collections.ArrayList();
            //Collect Decimal Main and Numerator and Denominator values where Each of their widths and height will be similar ..
            CollectMainAndDecimalValue(TextArrayList, drarinixDimTextFormat.PrecisionValue, drarinixDimTextFormat.IsDecimal, drarinixTolerenceType,
                                        ref MainText, ref Numerator, ref Denominator);
            double Width = 0.0, Height = 0.0, Angle = 0.0;
            // The main part's width decides where the fractional part starts.
            FindOpenGlTextWidthHeight(MainText, ref Width, ref Height, ref Angle);
            // Draw Main Text First
            WritingTextSequence(TextSartLocation, MainText, colorData);
            if (drarinixDimTextFormat.IsDecimal == 1)
            {
                double[] TextCalloutStart = new double[3];
                // In decimal form, the padded decimals start exactly at the main text's end, with
                // no spacing.
                Vector.FindEndPoint(TextSartLocation, Width, HorizontalDirection, TextCalloutStart);
                WritingTextSequence(TextCalloutStart, Numerator, colorData);
                TextCalloutStart = null;
            }
            else
            {
                double[] NumeratorStart = new double[3];
                double[] TextCalloutStart = new double[3];
                double[] DenominatorStart = new double[3];
                Vector.FindEndPoint(TextSartLocation, Width, HorizontalDirection, NumeratorStart);
                // NumeratorStart is the bar's left end. It lies past the main text and half of the
                // main measurement's Angle value against VerticalDirection.
                Vector.FindEndPoint(NumeratorStart, (Angle / 2), VerticalOppositeDir, NumeratorStart);
                double NumWidth = 0.0, NumHeight = 0.0, NumAngle = 0.0;
                double DenomWidth = 0.0;
                FindOpenGlTextWidthHeight(Numerator, ref NumWidth, ref NumHeight, ref NumAngle);
                // Measuring the denominator overwrites Height and Angle, so the denominator's
                // placement below uses its own Angle value.
                FindOpenGlTextWidthHeight(Denominator, ref DenomWidth, ref Height, ref Angle);

                Vector.FindEndPoint(NumeratorStart, GlUtility.GL3DSpacing, VerticalOppositeDir, DenominatorStart);
                // The numerator goes one spacing against VerticalDirection from the bar and is
                // shifted by half the width difference, which centers it over the denominator. For
                // example, denominator width 4 and numerator width 2 give a shift of 1.
                Vector.FindEndPoint(DenominatorStart, (DenomWidth / 2) - (NumWidth / 2), HorizontalDirection, DenominatorStart);
                WritingTextSequence(DenominatorStart, Numerator, colorData);

                // The denominator sits along VerticalDirection from the bar by two spacings plus
                // half of its Angle value.
                Vector.FindEndPoint(NumeratorStart, (GlUtility.GL3DSpacing * 2) + (Angle / 2), VerticalDirection, DenominatorStart);
                WritingTextSequence(DenominatorStart, Denominator, colorData);
                DenominatorStart = null;

                // The bar runs from NumeratorStart along HorizontalDirection for the denominator's
                // width.
                Vector.FindEndPoint(NumeratorStart, DenomWidth, HorizontalDirection, TextCalloutStart);
                GlUtility.DrawLine(NumeratorStart, TextCalloutStart, colorData);
                NumeratorStart = null;
                TextCalloutStart = null;
                DenominatorStart = null;
            }

            MainText = null;
            Numerator = null;
            Denominator = null;
        }

        /// <summary>
        /// Separating Main text from tolerences
        /// </summary>
        /// <param name="TextCollection">Text to be separated</param>
        /// <param name="Precision">Precision</param>
        /// <param name="IsDecimal">Precision-Decimal or fraction</param>
        /// <param name="drarinixTolerenceType">Is Tolerance to be displayed</param>
        /// <param name="MainText">OUT - Main Text/String Collection1</param>
        /// <param name="Numerator">OUT - Numerator String Collection</param>
        /// <param name="Denominator">OUT - Denominator String Collection</param>
        private void CollectMainAndDecimalValue(System.Collections.ArrayList TextCollection, double Precision, int IsDecimal, UnifiedInterop.DRARINIX_TOLERENCE_TYPE drarinixTolerenceType,
                                                    ref /*Collection 2*/ System.Collections.ArrayList MainText, ref /*Collection 1*/ System.Collections.ArrayList Numerator,
                                                    ref /*Collection 1*/ System.Collections.ArrayList Denominator)
        {
            // Each item's text is split at '.' into the parts before and after it. Alongside each
            // piece of text, a font string is built with one character per text character: '0'
            // marks a symbol position of the item, and '1' marks ordinary text.
            for (int i = 0; i < TextCollection.Count; i++)
            {
                ESUSERSTRING EachStrUnits = (ESUSERSTRING)TextCollection[i];
                // The keys are the positions of the item's symbols; they decide which characters
                // get the symbol flag.
                Dictionary<int, UnifiedInterop.CCESYMBOL> dictionarySymbolPair = CollectSymbolAndPosition(EachStrUnits);
                // INitialize variables to use in further steps
                string temptext = EachStrUnits.ToString();
                string[] Get = temptext.Split('.');
                if (Get != null)
                {
                    string TempText = string.Empty; string FontInfo = string.Empty;
                    // If there is no decimal or integer left pad all 0s
                    if (Get.Length >= 2 && Get[1] != null && Get[1].Length > 0)
                    {
                        TempText = string.Empty; FontInfo = string.Empty;
                        // PrecisionValue is the number of fractional digits to show, derived from
                        // Precision. For example, Precision 1000 in fraction form gives 3.
                        int PrecisionValue = GetPrecisionStringLength(Precision, IsDecimal);
                        // In decimal form, the numerator part is '.' followed by exactly
                        // PrecisionValue characters, taken from the fractional digits and padded
                        // with '0'. For example, '12.5' with PrecisionValue 3 and no symbols
                        // yields '.500' with font '1111', and main text '12'.
                        if (IsDecimal == 1)
                        {
                            bool IsAllNull = true;
                            // left pad decimal with 0
                            TempText += "."; FontInfo += "1";
                            #region left pad 5 digits.
                            // Prefix is not null
                            for (int j = 0; j < PrecisionValue; j++)
                            {
                                // At a symbol position, the character is taken from the integer
                                // part at the same index and flagged as a symbol.
                                if (dictionarySymbolPair.ContainsKey(j))
                                {
                                    TempText += Get[0][j]; FontInfo += "0";
                                }
                                else if (j < Get[1].Length)                                                     // 38521 == 30000
                                {
                                    // IsAllNull stays true until a fractional digit other than '0'
                                    // (character code 48) is read; padded zeros do not count.
                                    if (Convert.ToInt32(Get[1][j]) != 48) { IsAllNull = false; }
                                    TempText += Get[1][j]; FontInfo += "1";
                                }
                                else // pad 0 after-wards/propagate all zeros after decimal
                                {
                                    TempText += "0"; FontInfo += "1";
                                }
                            }
                            #endregion left pad 5 digits.
                            #region Include sufix
                            // Every symbol character of the whole text is then appended, flagged
                            // '0'.
                            for (int j = 0; j < temptext.Length; j++)
                            {
                                if (dictionarySymbolPair.ContainsKey(j))
                                {
                                    TempText += temptext[j]; FontInfo += "0";
                                }
                            }
                            #endregion Include sufix

                            // .000000 (6 0s - number of precisions specified). => all decimals are empty - > does not make a sense
                            // Add to suffix / Prefix information
                            // check for .0000000 -> forget it, no need to go and check it, all 0s -> nothing is derived..
                            ESUSERSTRING es;
                            // If no non-zero digit was read, an empty string is added instead, so
                            // an all-zero fraction shows nothing.
                            if (!IsAllNull) { es = new ESUSERSTRING(TempText, FontInfo); }
                            else { es = new ESUSERSTRING(); }
                            Numerator.Add(es);
                        }
                        else
                        {
                            // Fraction
                            // Only Precision needs to be calculated as all will the same length  - >  3852
                            double PrecisionFirst = 0.0, PrecisionNext = 0.0;
                            // In fraction form, PrecisionFirst takes PrecisionValue fractional
                            // digits and PrecisionNext takes one more for rounding. For '12.3852'
                            // with PrecisionValue 3, these are 385 and 3852.
                            if (Get[1].Length > PrecisionValue)
                            {
                                PrecisionFirst = Convert.ToDouble(Get[1].Substring(0, PrecisionValue));     // 52 or 3852
                                PrecisionNext = Convert.ToDouble((Get[1].Substring(0, PrecisionValue + 1)));// 5215 or 38521
                            }
                            else
                            {
                                // With no more digits than PrecisionValue, the digits are scaled
                                // up to PrecisionValue places, so '12.5' with 3 gives 500.
                                // PrecisionNext equals PrecisionFirst here, so the rounding test
                                // reads PrecisionFirst's own last digit.
                                int ConvertToPrecision = PrecisionValue - Get[1].Length;
                                PrecisionFirst = Convert.ToDouble(Get[1]) * Math.Pow(10, ConvertToPrecision);
                                // if only 3 fractional values - carry to next
                                PrecisionNext = PrecisionFirst;
                            }
                            // GEt the last fractional digit to match precision as 3852 is machined to 385
                            int Result = 0;
                            // The last digit of PrecisionNext decides the rounding. For 3852 the
                            // remainder is 2, so 385 stays; a remainder of 5 or more adds one.
                            Math.DivRem(Convert.ToInt32(PrecisionNext), 10, out Result);
                            // if last digit is greater than 5 then carry to next digit
                            if (Result >= 5)
                            {
                                PrecisionFirst++;
                            }
                            // For example, 385 over 1000 reduces to 77 and 200, and 500 over 1000
                            // reduces to 1 and 2.
                            FindNumeratorAndDenominator(PrecisionFirst, PrecisionValue, ref Numerator, ref Denominator);
                        }
                    }
                    else if ((drarinixTolerenceType == UnifiedInterop.DRARINIX_TOLERENCE_TYPE.DRARINIX_TOLERENCE_TYPE_EQUAL_BILATTERAL) && IsDecimal == 1)
                    {
                        #region If there is No numeric means its a tolerenace so all 0s maintained
                        // An equal bilateral tolerance in decimal form with no fractional part
                        // still gets '.' and PrecisionValue zeros, all flagged as text.
                        TempText = string.Empty; FontInfo = string.Empty;
                        TempText += "."; FontInfo += "1";
                        int loop = GetPrecisionStringLength(Precision, IsDecimal);
                        for (int j = 0; j < loop; j++)
                        {
                            TempText += "0"; FontInfo += "1";
                        }
                        Numerator.Add(new ESUSERSTRING(TempText, FontInfo));
                        #endregion If there is No numeric means its a tolerenace so all 0s maintained
                    }

                    // The integer part becomes the main text. Every character is kept as is; only
                    // its flag depends on whether a symbol sits at that index.
                    if (Get.Length >= 1 && Get[0] != null && Get[0].Length > 0)
                    {
                        #region Main Text
                        TempText = string.Empty;
                        FontInfo = string.Empty;
                        for (int j = 0; j < Get[0].Length; j++)
                        {
                            if (dictionarySymbolPair.ContainsKey(j))
                            {
                                TempText += Get[0][j]; FontInfo += "0";
                            }
                            else
                            {
                                TempText += Get[0][j]; FontInfo += "1";
                            }
                        }
                        ESUSERSTRING esu1 = new ESUSERSTRING(TempText, FontInfo);
                        MainText.Add(esu1);
                        #endregion Main Text
                    }
                    TempText = null;
                    FontInfo = null;
                }
            }
        }

        /// <summary>
        /// Get Symbols from text. Symbol index should (in text string i.e ~!XXX~?) be 1 more than the specified value
        /// </summary>
        /// <param name="UserString">UserString to be collected</param>
        /// <returns>specific symbols</returns>
        private Dictionary<int, UnifiedInterop.CCESYMBOL> CollectSymbolAndPosition(ESUSERSTRING UserString)
        {
            // Symbol indices run from 1 through GetSymbolCount inclusive. Dictionary.Add throws
            // ArgumentException if two symbols report the same position.
            Dictionary<int, UnifiedInterop.CCESYMBOL> dictionarySymbolPair = new Dictionary<int, UnifiedInterop.CCESYMBOL>();
            for (int i = 1; i <= UserString.GetSymbolCount(); i++)
            {
                UnifiedInterop.CCESYMBOL tempSymbol = UserString.GetSymbolByIndex(i);
                dictionarySymbolPair.Add(UserString.GetSymbolPosition(i, tempSymbol), tempSymbol);
            }
            return dictionarySymbolPair;
        }

        /// <summary>
        /// Find Common Denominator and Numerator. By removing the zeros and adding those remaining values in denominator, we get the right value
        /// </summary>
        /// <param name="NumValue"> 5*1000 + 385 </param>
        /// <param name="PrecisionLength">6 </param>
        /// <param name="Numerator">Collects the numerator text</param>
        /// <param name="Denominator">Collects the denominator text</param>
        private void FindNumeratorAndDenominator(double NumValue, int PrecisionLength, ref System.Collections.ArrayList Numerator,
                                                    ref System.Collections.ArrayList Denominator)
        {
            // Reduces NumValue over 10 to the power PrecisionLength by their greatest common
            // divisor. Both results are added as text with every character flagged '1'.
            string TempText = string.Empty;
            string FontText = string.Empty;
            // NumValue is rounded to int for the divisor search. A PrecisionLength of at most 8,
            // as GetPrecisionStringLength returns, keeps 10^8 within int. A NumValue of 0 makes
            // the divisor equal to the power of ten, so the result is 0 over 1.
            int CommonDenominatorNumerator = CalculateGCD(Convert.ToInt32(NumValue), (int)Math.Pow(10, PrecisionLength));
            // Divide the numerator by the common denominator
            double TempValue = NumValue / CommonDenominatorNumerator;
            string str = TempValue.ToString();
            for (int i = 0; i < str.Length; i++)
            {
                TempText += str[i];
                FontText += "1";
            }
            ESUSERSTRING es = new ESUSERSTRING(TempText, FontText);
            Numerator.Add(es);
            // Divide precision by the Common Denominator(GCD)
            string str2 = (Math.Pow(10, PrecisionLength) / CommonDenominatorNumerator).ToString();
            TempText = string.Empty;
            FontText = string.Empty;
            for (int i = 0; i < str2.Length; i++)
            {
                TempText += str2[i];
                FontText += "1";
            }
            ESUSERSTRING esu = new ESUSERSTRING(TempText, FontText);
            Denominator.Add(esu);
        }

        /// <summary>
        /// Actual numerators and denominators are not always truncated
        /// For example: 385000/10000  =  1925/50 it should be simplified into 77/2
        /// Therefore GCD is calculated. By removing GCD, we arrive at 77/2 and we remove the zeros accordingly and we get .0077 as output.
        /// </summary>
        /// <param name="Numerator">First value</param>
        /// <param name="Denominator">Second value</param>
        /// <returns>Greatest common divisor of both values</returns>
        private int CalculateGCD(int Numerator, int Denominator)
        {
            // If both values are 0 the result is 0; if only one is 0, the other value is returned.
            if (Numerator == 0 || Denominator == 0) { if (Numerator == 0 && Denominator == 0) { return 0; } if (Numerator == 0) { return Denominator; } return Numerator; }
            if (Numerator == Denominator) { return Numerator; }
            int Divisor = 0, Dividend = 0;
            // Uses Euclid's algorithm: the larger value is divided by the smaller, and the pair
            // becomes the old divisor and the remainder until the remainder is 0. The last divisor
            // is the result. For 385 and 1000 the remainders are 230, 155, 75, 5 and 0, giving 5.
            if (Numerator > Denominator) { Dividend = Numerator; Divisor = Denominator; }
            else { Dividend = Denominator; Divisor = Numerator; }
            int Remainder = 0;
            Math.DivRem(Dividend, Divisor, out Remainder);
            while (Remainder != 0)
            {
                Dividend = Divisor;
                Divisor = Remainder;
                Math.DivRem(Dividend, Divisor, out Remainder);
            }
            return Divisor;
        }

        /// <summary>
        /// Gets the Precision string length from precision value
        /// </summary>
        /// <param name="Precision">Precision value</param>
        /// <param name="IsDecimal">DEcimal or Fraction</param>
        /// <returns>Length of the Precison value</returns>
        private int GetPrecisionStringLength(double Precision, int IsDecimal)
        {
            // Counts the steps of scaling by 10 needed to bring Precision to exactly 1. Decimal
            // form multiplies by 10 and fraction form divides by 10; for example, 1000 in fraction
            // form reaches 1 after three divisions and returns 3. Precision 1 returns 0, and so
            // does any value that does not reach exactly 1 within eight steps.
            double PrecisionTemp = Precision;
            int Length = 0;
            while (true)
            {
                if (PrecisionTemp == 1) { return Length; }
                if (IsDecimal == 1) { PrecisionTemp = PrecisionTemp * 10; }
                else
                {
                    PrecisionTemp = PrecisionTemp / 10;
                }
                // Stopping at a length of 8 ends the loop for any input, including values that
                // never scale to exactly 1.
                if (Length == 8) { break; }
                Length = Length + 1;
            }
            return 0;
        }
    }
}
