/*
 * Places and draws the text of a PMI callout with OpenGL, including symbols embedded in each text
 * line. DrawTextDetails chooses a start point by data subtype. Feature control frames and datum
 * features are centred on GetCalloutCenterPoint; tolerance, note and dimension-aligned text use
 * GetPMITextStartLocation. WriteOpenGLTextDetails then steps from line to line along the vertical
 * axes, and WritingTextSequence steps along each line, drawing text runs and symbols and moving a
 * cursor by the drawn widths. FindOpenGlTextWidthHeight measures the same runs and symbols with
 * GlUtility metrics, and the placement offsets are built from those totals. The measure overloads
 * add into their ref outputs, so each caller starts the width and height at zero.
 */
namespace DRARINIX.MelveTor
{
    using DRARINIX.EnSuiteUIUtility;
    using System;
    using UnifiedInterop;

    /// <summary>
    /// Functions to create and display optimal callout as OpenGL graphics.
    /// </summary>
    public partial struct CCEPMICallout
    {
        #region Internal Methods
        /// <summary>
        /// Compute the Text Start Location
        /// </summary>
        /// <param name="TextCollection"></param>
        /// <returns>returns the  Text Start Location</returns>
        private double[] GetPMITextStartLocation(System.Collections.ArrayList[] TextCollection)
        {
            // The width, height and single-line height start at zero because the array overload of
            // FindOpenGlTextWidthHeight only resets the single-line height; the total width and
            // height are accumulated into whatever is passed in.
            double[] dTextStartLocation = new double[3];
            double dMaxTextWidth = 0.0;
            double dMaxTextHeight = 0.0;
            double dSingleTextHeight = 0.0;

            // Find Total PMI Length and Height
            FindOpenGlTextWidthHeight(TextCollection, ref dMaxTextWidth, ref dMaxTextHeight, ref dSingleTextHeight);
            // The start point is the callout location, copied so the offsets below do not move
            // m_dCalloutLocation itself. ALIGNED, OFFSET and any position not listed in the switch
            // return this copy unchanged.
            CopyPoint(m_dCalloutLocation, ref dTextStartLocation);

            // 1. is when text is one and no callout
            if ((TextCollection.Length == 1) &&
                 (m_DRARINIXCalloutTailType == UnifiedInterop.DRARINIX_TAIL_TYPE.DRARINIX_TAIL_NONE) &&
                 (m_DRARINIXCalloutPosition == DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_EDGE))
            {
                // This case is one line with no tail at an edge position. Primary callouts are
                // offset by MaxTextHeight/2 - GL3DSpacing/2 along VerticalDirection. For one line
                // of height 2 with spacing 0.5, MaxTextHeight is 2 + 0.5 = 2.5, so the offset is
                // 1.25 - 0.25 = 1.0, exactly half the line height.
                if (m_DRARINIXCalloutType == UnifiedInterop.DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_PRIMARY)
                {
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight / 2.0 - DRARINIX.DisplayUtility.GlUtility.GL3DSpacing / 2.0, VerticalDirection, dTextStartLocation);
                }
                else
                {
                    // Other callout types are not centred on the line; they drop a third of the
                    // spacing along VerticalOppositeDir.
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing / 3.0, VerticalOppositeDir, dTextStartLocation);
                }
                return dTextStartLocation;
            }

            // 2. Find PMI - LOCATION depending upon 'VECTOR-TIP'
            switch (m_DRARINIXCalloutPosition)
            {
                // The LEFT positions add no horizontal offset, so the text begins at the callout
                // location along the horizontal axis.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_LEFTTOP:
                    if (IsBoxTop2Bottom)
                    {
                        // When lines are written in order, the first line sits one line height
                        // plus one spacing along VerticalDirection. With height 2 and spacing 0.5,
                        // that is 2.5.
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalDirection, dTextStartLocation);
                    }
                    else
                    {
                        // For reverse line order the whole block height is added as well.
                        // WriteOpenGLTextDetails then steps along VerticalOppositeDir, so the
                        // block runs back toward the callout. With three lines of height 2 and
                        // spacing 0.5 this is 2.5 + 7.5 = 10.
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing + dMaxTextHeight, VerticalDirection, dTextStartLocation);
                    }
                    break;

                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_LEFTCENTER:
                    if (IsBoxTop2Bottom)
                    {
                        // This test separates one line from several. One line gives MaxTextHeight
                        // = h + GL3DSpacing and SingleTextHeight = h, so the difference is 0. A
                        // second line adds its height and spacing, and the difference is then no
                        // longer zero. The 1e-8 tolerance absorbs floating-point noise in that
                        // sum.
                        if (Math.Abs(dMaxTextHeight - DRARINIX.DisplayUtility.GlUtility.GL3DSpacing - dSingleTextHeight) > 1e-8)
                        {
                            // Several lines are moved half the block height along
                            // VerticalOppositeDir.
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight / 2.0, VerticalOppositeDir, dTextStartLocation);
                        }
                        else
                        {
                            // A single line is moved half its own height along VerticalDirection.
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight / 2.0, VerticalDirection, dTextStartLocation);
                        }
                    }
                    else
                    {
                        // For reverse order the start is moved half the block height along
                        // VerticalDirection, which mirrors the multi-line top-to-bottom case.
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight / 2.0, VerticalDirection, dTextStartLocation);
                    }
                    break;

                // For several lines written top to bottom, the start moves a full block height
                // plus one spacing along VerticalOppositeDir. A single line or reverse order moves
                // only one spacing.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_LEFTBOTTOM:
                    if (IsBoxTop2Bottom)
                    {
                        if (Math.Abs(dMaxTextHeight - DRARINIX.DisplayUtility.GlUtility.GL3DSpacing - dSingleTextHeight) > 1e-8)
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir,
                                                         dTextStartLocation);
                        }
                        else
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir, dTextStartLocation);
                        }
                    }
                    else
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir, dTextStartLocation);
                    }
                    break;

                // The RIGHT positions first shift back by half the measured width along
                // HorizontalOppositeDir. The vertical rules then match the LEFT cases of the same
                // row.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOPRIGHT:
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextWidth / 2.0, HorizontalOppositeDir, dTextStartLocation);

                    if (IsBoxTop2Bottom)
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalDirection, dTextStartLocation);
                    }
                    else
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing + dMaxTextHeight, VerticalDirection, dTextStartLocation);
                    }
                    break;

                // This case has the same horizontal half-width shift. Its multi-line case differs
                // from LEFTCENTER: it moves MaxTextHeight/2 - SingleTextHeight rather than
                // MaxTextHeight/2.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_CENTERRIGHT:
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextWidth / 2.0, HorizontalOppositeDir, dTextStartLocation);

                    if (IsBoxTop2Bottom)
                    {
                        if (Math.Abs(dMaxTextHeight - DRARINIX.DisplayUtility.GlUtility.GL3DSpacing - dSingleTextHeight) > 1e-8)
                        {
                            // With two lines of height 2 and spacing 0.5, MaxTextHeight is 5, so
                            // the start moves 2.5 - 2 = 0.5 along VerticalOppositeDir.
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight / 2.0 - dSingleTextHeight, VerticalOppositeDir, dTextStartLocation);
                        }
                        else
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight / 2.0, VerticalDirection, dTextStartLocation);
                        }
                    }
                    else
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight / 2.0, VerticalDirection, dTextStartLocation);
                    }
                    break;

                // This case uses the half-width shift, and its vertical offsets are identical to
                // LEFTBOTTOM.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOMRIGHT:
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextWidth / 2.0, HorizontalOppositeDir, dTextStartLocation);

                    if (IsBoxTop2Bottom)
                    {
                        if (Math.Abs(dMaxTextHeight - DRARINIX.DisplayUtility.GlUtility.GL3DSpacing - dSingleTextHeight) > 1e-8)
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir,
                                                         dTextStartLocation);
                        }
                        else
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir, dTextStartLocation);
                        }
                    }
                    else
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir, dTextStartLocation);
                    }
                    break;

                // The CENTER-named positions shift by the full measured width along
                // HorizontalOppositeDir, not by half of it. The vertical rules are those of the
                // LEFT case in the same row.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOPCENTER:
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextWidth, HorizontalOppositeDir, dTextStartLocation);

                    if (IsBoxTop2Bottom)
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalDirection, dTextStartLocation);
                    }
                    else
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing + dMaxTextHeight, VerticalDirection, dTextStartLocation);
                    }
                    break;

                // The vertical offsets here repeat LEFTCENTER exactly, after the full-width
                // horizontal shift.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_CENTER:
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextWidth, HorizontalOppositeDir, dTextStartLocation);

                    if (IsBoxTop2Bottom)
                    {
                        if (Math.Abs(dMaxTextHeight - DRARINIX.DisplayUtility.GlUtility.GL3DSpacing - dSingleTextHeight) > 1e-8)
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight / 2.0, VerticalOppositeDir, dTextStartLocation);
                        }
                        else
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dSingleTextHeight / 2.0, VerticalDirection, dTextStartLocation);
                        }
                    }
                    else
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight / 2.0, VerticalDirection, dTextStartLocation);
                    }
                    break;

                // The vertical offsets here repeat LEFTBOTTOM exactly, after the full-width
                // horizontal shift.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOMCENTER:
                    MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextWidth, HorizontalOppositeDir, dTextStartLocation);

                    if (IsBoxTop2Bottom)
                    {
                        if (Math.Abs(dMaxTextHeight - DRARINIX.DisplayUtility.GlUtility.GL3DSpacing - dSingleTextHeight) > 1e-8)
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, dMaxTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir,
                                                         dTextStartLocation);
                        }
                        else
                        {
                            MathUtil.Vector.FindEndPoint(dTextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir, dTextStartLocation);
                        }
                    }
                    else
                    {
                        MathUtil.Vector.FindEndPoint(dTextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir, dTextStartLocation);
                    }
                    break;

                // Aligned and offset positions keep the callout location as the text start.
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_ALIGNED:
                    break;

                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_OFFSET:
                    break;
            }
            return dTextStartLocation;
        }

        /// <summary>
        /// Only the ISO standard changes the point, moving it half a line height along
        /// VerticalDirection. ANSI, NAS9300-5 and any other value leave TextStartLocation as given.
        /// </summary>
        private void ComputeTextStartLocationWithStandard(double SingleTextHeight, ref double[] TextStartLocation)
        {
            switch (m_DRARINIX_PMISTANDARD)
            {
                case DRARINIX_PMI_STANDARD.PMI_STANDARD_ANSI:
                    break;
                case DRARINIX_PMI_STANDARD.PMI_STANDARD_ISO:
                    MathUtil.Vector.FindEndPoint(TextStartLocation, (SingleTextHeight / 2), VerticalDirection, TextStartLocation);
                    break;
                case DRARINIX_PMI_STANDARD.PMI_STANDARD_NAS9300_5:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Write the details of the PMI text
        /// </summary>
        internal void DrawTextDetails()
        {
            // The start point and the text drawn depend on m_esDataSubType. Subtypes not listed
            // here draw nothing.
            switch (m_esDataSubType)
            {
                case ESDATASUBTYPE.ESDATASUBTYPE_PMIFEATURECONTROLFRAME:
                case ESDATASUBTYPE.ESDATASUBTYPE_PMIDATUMFEATURE:
                    {
                        double[] TextStartLocation = new double[3];
                        // Both text blocks are placed relative to this centre point. It is only
                        // read as the source of FindEndPoint, never as its target.
                        double[] TextStartLocationUpper = GetCalloutCenterPoint();	//this function computes the PMI midpoint
                        //Find Line-Start for Upper-Text
                        double dMaxTextWidth = 0.0;
                        double dMaxTextHeight = 0.0;
                        double dSingleTextHeight = 0.0;

                        if (m_sUpperText != null)
                        {
                            // The upper text is measured first, so its width and height can centre
                            // it on the midpoint.
                            FindOpenGlTextWidthHeight(m_sUpperText, ref dMaxTextWidth, ref dMaxTextHeight, ref dSingleTextHeight);

                            if (m_sLowerText == null)
                            {
                                // With no lower text, the block is centred on the midpoint. It
                                // shifts half its width along HorizontalOppositeDir and half its
                                // total height along VerticalDirection.
                                MathUtil.Vector.FindEndPoint(TextStartLocationUpper, dMaxTextWidth / 2.0, HorizontalOppositeDir, TextStartLocation);
                                MathUtil.Vector.FindEndPoint(TextStartLocation, dMaxTextHeight / 2.0, VerticalDirection, TextStartLocation);
                                WriteOpenGLTextDetails(TextStartLocation, m_sUpperText);
                            }
                            else
                            {
                                // When lower text follows, the upper block is centred horizontally
                                // and moved one spacing along VerticalOppositeDir, which puts it
                                // on the opposite side of the midpoint from the lower block.
                                MathUtil.Vector.FindEndPoint(TextStartLocationUpper, dMaxTextWidth / 2.0, HorizontalOppositeDir, TextStartLocation);
                                MathUtil.Vector.FindEndPoint(TextStartLocation, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, VerticalOppositeDir, TextStartLocation);
                                WriteOpenGLTextDetails(TextStartLocation, m_sUpperText);
                            }
                        }
                        TextStartLocation = null;

                        if (m_sLowerText != null)
                        {
                            double[] TextStartLocationLower = new double[3];
                            double dLowerMaxTextWidth = 0.0, dLowerMaxTextHeight = 0.0;
                            double dLowerSingleTextHeight = 0.0;
                            FindOpenGlTextWidthHeight(m_sLowerText, ref dLowerMaxTextWidth, ref dLowerMaxTextHeight, ref dLowerSingleTextHeight);

                            // The lower text is centred on the same midpoint using its own width,
                            // so the two blocks of different widths each stay centred.
                            MathUtil.Vector.FindEndPoint(TextStartLocationUpper, dLowerMaxTextWidth / 2.0, HorizontalOppositeDir, TextStartLocationLower);
                            // The lower block starts one spacing plus one text height along
                            // VerticalDirection from the midpoint, which is the side opposite the
                            // upper block.
                            MathUtil.Vector.FindEndPoint(TextStartLocationLower, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing + DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight,
                                                         VerticalDirection, TextStartLocationLower);

                            WriteOpenGLTextDetails(TextStartLocationLower, m_sLowerText);
                        }
                        TextStartLocationUpper = null;
                    }
                    break;
                // A note's text (PMIItemNode hands its notes' callouts the note subtype) starts
                // where its callout position puts it.
                case ESDATASUBTYPE.AnnotationNote:
                case ESDATASUBTYPE.ESDATASUBTYPE_PMITOLERANCE:
                case ESDATASUBTYPE.ESDATASUBTYPE_PMIDIMALIGNEDTEXT:
                    double[] TextStartLocationToleranceorDimalign = new double[3];
                    // The array allocated on the previous line is replaced by the array
                    // GetPMITextStartLocation returns.
                    TextStartLocationToleranceorDimalign = GetPMITextStartLocation(m_sUpperText);
                    WriteOpenGLTextDetails(TextStartLocationToleranceorDimalign, m_sUpperText);
                    TextStartLocationToleranceorDimalign = null;
                    break;
                // No text is drawn here for general offset or aligned text subtypes.
                case ESDATASUBTYPE.ESDATASUBTYPE_PMIGENERALOFFSETTEXT:
                case ESDATASUBTYPE.ESDATASUBTYPE_PMIGENERALALIGNEDTEXT:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws one line of ESUSERSTRING items. A cursor is copied from IntialLineStart, so the
        /// caller's point never moves. Items with no symbols are drawn as one string. Symbol items
        /// are split into text runs, and a symbol is drawn after each run. After every item, the
        /// running distance from the line start is passed to AddHorizontalDisplacement.
        /// </summary>
        private void WritingTextSequence(double[] IntialLineStart, System.Collections.ArrayList arrayList, float [] colorData)
        {
            double[] LineStart = new double[3];
            CopyPoint(IntialLineStart, ref LineStart);

            int iSize = arrayList.Count;

            double[] temp_u = new double[3];
            double[] temp_v = new double[3];
            double[] temp_n = new double[3];
            double[] directon = new double[3];

            for (int i = 0; i < iSize; i++)
            {
                // Items after the first are separated by one GL3DSpacing. In normal view the gap
                // follows temp_u, the axis set by the most recent GetCurrentTransformation call in
                // this method. Otherwise it follows HorizontalDirection.
                if (i != 0)
                {
                    //insert a space between the every SyntaxItem
                    if (m_IsViewNormal)
                        directon = temp_u;
                    else
                        directon = HorizontalDirection;
                    MathUtil.Vector.FindEndPoint(LineStart, DRARINIX.DisplayUtility.GlUtility.GL3DSpacing, directon, LineStart);
                }

                ESUSERSTRING tempStr = (ESUSERSTRING)arrayList[i];
                int garrsymsize = tempStr.GetSymbolCount();
                if (garrsymsize == 0)
                {
                    // A trailing space is appended, so the width returned by the draw call
                    // includes it.
                    string mystr = tempStr.ToString() + " ";
                    double dRetVal = 0.0;
                    if (m_esDispFont != null)
                    {
                        m_esDispFont.SetDisplayText(mystr);

                        if (m_IsViewNormal)
                        {
                            // In normal view the current model axes are read again for each draw,
                            // and the text is placed with a transform built at the cursor. The
                            // cursor then advances along temp_u rather than the plane's horizontal
                            // axis.
                            DRARINIX.DisplayUtility.GlUtility.GetCurrentTransformation(ref temp_u, ref temp_v, ref temp_n);	//get model matrix
                            double[] tTransformMat = new double[16];
                            DRARINIX.DisplayUtility.GlUtility.Set3DTextTransfMatrix(LineStart, temp_u, temp_v, temp_n, ref tTransformMat);
                            dRetVal = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, tTransformMat, temp_u, m_esDispFont);
                        }
                        else
                        {
                            // In the other view the text is drawn in PlaneDetails along
                            // HorizontalDirection.
                            dRetVal = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, PlaneDetails, HorizontalDirection, m_esDispFont);
                        }
                    }
                    else
                    {
                        // Without a display font, the colour-and-string overload of
                        // Draw3DAnnotationNotes draws the text with colorData.
                        dRetVal = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, colorData, mystr, PlaneDetails, HorizontalDirection);
                    }
                    // The cursor advances by the width the draw call returned, along the same axis
                    // the gap used.
                    if (m_IsViewNormal)
                        directon = temp_u;
                    else
                        directon = HorizontalDirection;
                    MathUtil.Vector.FindEndPoint(LineStart, dRetVal, directon, LineStart);
                }
                else
                {
                    // iInvalidPos holds the start of the current text run, and iLength holds the
                    // value GetSymbolPosition returned for the current symbol. Symbols are indexed
                    // from 1 to garrsymsize inclusive.
                    int iLength = 0, iInvalidPos = 0;
                    //iterate through all the symbols
                    for (int j = 1; j <= garrsymsize; j++)
                    {
                        // Each run starts where the previous symbol left off. For the first symbol
                        // that is 0.
                        iInvalidPos = iLength;
                        UnifiedInterop.CCESYMBOL symType = tempStr.GetSymbolByIndex(j); //return symbol type
                        iLength = tempStr.GetSymbolPosition(j, symType);				//returns length of symbol
                        String myString = null;
                        myString = tempStr.GetString(iInvalidPos, iLength);
                        // The increment steps past the symbol itself, so the next run and any
                        // trailing text start after it.
                        iLength++;

                        bool bCheck = false;
                        if (myString != null)
                        {
                            double dlen = 0.0;
                            if (m_esDispFont != null)
                            {
                                m_esDispFont.SetDisplayText(myString);
                                if (m_IsViewNormal)
                                {
                                    DRARINIX.DisplayUtility.GlUtility.GetCurrentTransformation(ref temp_u, ref temp_v, ref temp_n);	//get model matrix
                                    double[] tTransformMat = new double[16];
                                    DRARINIX.DisplayUtility.GlUtility.Set3DTextTransfMatrix(LineStart, temp_u, temp_v, temp_n, ref tTransformMat);
                                    dlen = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, tTransformMat, temp_u, m_esDispFont);
                                }
                                else
                                {
                                    dlen = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, PlaneDetails, HorizontalDirection, m_esDispFont);
                                }
                            }
                            else
                            {
                                dlen = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, colorData, myString, PlaneDetails, HorizontalDirection);
                            }
                            // Symbol runs always advance along HorizontalDirection, even in normal
                            // view.
                            MathUtil.Vector.FindEndPoint(LineStart, dlen, HorizontalDirection, LineStart);
                            bCheck = true;
                        }

                        double dAngle = 0.0;
                        dAngle = GetAngleofTextDirection();
                        // The symbol is drawn at the cursor after its preceding run and rotated by
                        // the text direction angle, and then the cursor moves one GL3DSymbolWidth.
                        DrawPMISymbol(symType, LineStart, colorData, PlaneDetails, dAngle);		//draw the symbols
                        MathUtil.Vector.FindEndPoint(LineStart, DRARINIX.DisplayUtility.GlUtility.GL3DSymbolWidth, HorizontalDirection, LineStart);

                        // When a run was drawn before the symbol, two more symbol widths are
                        // added. With symbol width 1 and a run of width 4, the cursor moves 4 + 1
                        // + 2 = 7; with no run it moves 1.
                        if (bCheck)
                            MathUtil.Vector.FindEndPoint(LineStart, (2.0 * DRARINIX.DisplayUtility.GlUtility.GL3DSymbolWidth), HorizontalDirection, LineStart);
                    }
                    // Text after the last symbol is drawn only if iLength, now past that symbol,
                    // is still inside the string.
                    if (iLength < tempStr.Length)
                    {
                        int len = tempStr.Length;
                        //the end part of text that follows the last symbol
                        String gLastString = tempStr.GetString(iLength, len);
                        double dlen = 0.0;
                        if (m_esDispFont != null)
                        {
                            m_esDispFont.SetDisplayText(gLastString);
                            dlen = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, PlaneDetails, HorizontalDirection, m_esDispFont);
                        }
                        else
                        {
                            dlen = DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(LineStart, colorData, gLastString, PlaneDetails, HorizontalDirection);
                        }
                        MathUtil.Vector.FindEndPoint(LineStart, dlen, HorizontalDirection, LineStart);
                    }
                }
                // This is the distance from the line start after each item, so every call carries
                // the cumulative extent so far rather than one item's width.
                AddHorizontalDisplacement(MathUtil.Vector.Distance(LineStart, IntialLineStart));
            }
        }

        /// <summary>
        /// Draws a block of lines from TextLocation. A null array draws nothing. The colour comes
        /// from CalloutColor with alpha fixed at 1. Each line is passed to WritingTextSequence from
        /// the same horizontal start, because that method copies the point before advancing along
        /// the line.
        /// </summary>
        private void WriteOpenGLTextDetails(double[] TextLocation, System.Collections.ArrayList[] arrayList)
        {
            if (arrayList != null)
            {
                //copy the 3d point for color
                float[] colorData = new float[4];
                colorData[0] = (float)CalloutColor.Red;
                colorData[1] = (float)CalloutColor.Green;
                colorData[2] = (float)CalloutColor.Blue;
                colorData[3] = (float)1.0;
                double[] LineStart = new double[3];
                CopyPoint(TextLocation, ref LineStart);				//copy points to locatino linestart

                //iterate through the text and write the details
                if (IsBoxTop2Bottom)
                {
                    // Top to bottom: lines go in array order, each one GL3DTextHeight +
                    // GL3DSpacing further along VerticalDirection. With height 2 and spacing 0.5,
                    // the third line starts 5.0 from TextLocation.
                    for (int arrCount = 0; arrCount < arrayList.Length; arrCount++)
                    {
                        // AddVerticalDisplacement receives the same line step once per line, so
                        // the total matches the distance the cursor has moved.
                        WritingTextSequence(LineStart, arrayList[arrCount], colorData);
                        AddVerticalDisplacement(DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing);
                        MathUtil.Vector.FindEndPoint(LineStart, (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing), VerticalDirection, LineStart);
                    }
                }
                else
                {
                    // Bottom up: lines go from last to first, and each step runs along
                    // VerticalOppositeDir instead.
                    for (int arrCount = (arrayList.Length - 1); arrCount >= 0; arrCount--)
                    {
                        WritingTextSequence(LineStart, arrayList[arrCount], colorData);
                        AddVerticalDisplacement(DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing);
                        MathUtil.Vector.FindEndPoint(LineStart, (DRARINIX.DisplayUtility.GlUtility.GL3DTextHeight + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing), VerticalOppositeDir, LineStart);
                    }
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Measures one line. Its width is the summed GlStringLength of all text plus
        /// GL3DSymbolWidth per symbol. Its height is the largest GlStringWidth of any piece. A null
        /// line leaves every output unchanged.
        /// </summary>
        private void FindOpenGlTextWidthHeight(System.Collections.ArrayList arrayList, ref double MaxTextWidth,
                                               ref double MaxTextHeight, ref double SingleTextHeight)
        {
            if (arrayList != null)
            {
                // totLength sums widths along the line, and currWidth keeps the largest height
                // value seen in it.
                double totLength = 0.0, currWidth = 0.0;
                for (int ij = 0; ij < arrayList.Count; ij++)
                {
                    ESUSERSTRING tempStr = (ESUSERSTRING)arrayList[ij];
                    int garrsymsize = tempStr.GetSymbolCount();

                    if (garrsymsize == 0)
                    {
                        String dMyStr = tempStr.ToString();
                        // For an item with no symbols, the whole string counts once, with no added
                        // space or spacing.
                        totLength += DRARINIX.DisplayUtility.GlUtility.GlStringLength(dMyStr);

                        if (DRARINIX.DisplayUtility.GlUtility.GlStringWidth(dMyStr) > currWidth)
                            currWidth = DRARINIX.DisplayUtility.GlUtility.GlStringWidth(dMyStr);
                    }
                    else
                    {
                        int iInvalidPos = 0, iLength = 0;
                        //iterate
                        for (int j = 1; j <= garrsymsize; j++)
                        {
                            iInvalidPos = iLength;
                            UnifiedInterop.CCESYMBOL symType = tempStr.GetSymbolByIndex(j); //return symbol type
                            iLength = tempStr.GetSymbolPosition(j, symType);				//returns length of symbol

                            string myString = string.Empty;
                            myString = tempStr.GetString(iInvalidPos, iLength);
                            iLength++;

                            // Each symbol adds one symbol width whether or not a text run precedes
                            // it.
                            totLength += DRARINIX.DisplayUtility.GlUtility.GL3DSymbolWidth;

                            if (myString != null)
                            {
                                totLength += DRARINIX.DisplayUtility.GlUtility.GlStringLength(myString);

                                if (DRARINIX.DisplayUtility.GlUtility.GlStringWidth(myString) > currWidth)
                                    currWidth = DRARINIX.DisplayUtility.GlUtility.GlStringWidth(myString);
                            }
                            // The text after the last symbol is measured once, after that
                            // symbol, where WritingTextSequence draws it.
                            if (j == garrsymsize && iLength < tempStr.Length)
                            {
                                int len = tempStr.Length;
                                string gLastString = tempStr.GetString(iLength, len);
                                totLength += DRARINIX.DisplayUtility.GlUtility.GlStringLength(gLastString);

                                if (DRARINIX.DisplayUtility.GlUtility.GlStringWidth(gLastString) > currWidth)
                                    currWidth = DRARINIX.DisplayUtility.GlUtility.GlStringWidth(gLastString);
                            }
                        }
                    }
                }
                // SingleTextHeight is set only by the first line that gives a non-zero height. The
                // array overload zeroes it first, so it reflects the first measured line.
                if (SingleTextHeight == 0.0)
                    SingleTextHeight = currWidth;
                // MaxTextWidth keeps the widest line seen across calls, so it is a maximum and not
                // a sum.
                if (totLength > MaxTextWidth)
                    MaxTextWidth = totLength;
                // The height accumulates per line as the line height plus one spacing. Three lines
                // of height 2 with spacing 0.5 give 7.5.
                MaxTextHeight = MaxTextHeight + currWidth + DRARINIX.DisplayUtility.GlUtility.GL3DSpacing;
            }
        }

        /// <summary>
        /// Measures a block of lines by calling the single-line overload once per line with the
        /// same ref values. A null array leaves only SingleTextHeight changed, set to zero.
        /// </summary>
        private void FindOpenGlTextWidthHeight(System.Collections.ArrayList[] arrayList, ref double MaxTextWidth,
                                               ref double MaxTextHeight, ref double SingleTextHeight)
        {
            // This is reset so SingleTextHeight picks up the first line of this block.
            // MaxTextWidth and MaxTextHeight are not reset and must come in at zero.
            SingleTextHeight = 0.0;
            if (arrayList != null)
                for (int i = 0; i < arrayList.Length; i++)
                {
                    FindOpenGlTextWidthHeight(arrayList[i], ref MaxTextWidth, ref MaxTextHeight, ref SingleTextHeight);
                }
        }
        #endregion
    }
}
