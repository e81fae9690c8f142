/*
 * Draws a dimension's tolerance text and its callout frame in 3D.
 * SortandDrawDimensionalTolerenceValue packs the two tolerance values and the current text width
 * into a three-element array and calls DrawValueAndTolerenceData. That method first has
 * GetStPointLocationTolerence compute anchor points, then draws the symbols and values for the
 * tolerance type. The grown width comes back through element 2. DrawDimensionTextCallout sizes a
 * box from measured text into the shared corner fields LeftBottom, LeftTop, RightBottom and
 * RightTop, which DrawDimensionCallout then frames; the Collect methods flatten line-based text
 * structures into ArrayLists of ESUSERSTRING.
 */
namespace DRARINIX.MelveTor
{
	#region NameSpaces

	using System;
	using System.Collections;
	using System.Windows.Forms;
	using DRARINIX.DisplayUtility;
	using UnifiedInterop;
	using DRARINIX.MathUtil;

	#endregion

	public partial struct CCEPMICallout
    {
		/// <summary>
		/// Draws the tolerance text for one tolerance type and returns false only for types it does
		/// not handle. TolerenceDataValue holds the two tolerance values in slots 0 and 1 and the
		/// running text width in slot 2; slot 2 is read for placement and grown by what is drawn.
		/// TolUpperLowerText and TolUpperLowerTextVal must be indexed only as far as
		/// GetStPointLocationTolerence filled them for the same type.
		/// </summary>
		bool DrawValueAndTolerenceData(ESCCEDimensionTextFormat drarinixDimeTextFormat, DRARINIX_TOLERENCE_TYPE eSCCEDimensionTolerenceInfo,
			double[] TextSartLocation, ArrayList TolerenceValue, ref double[] TolerenceDataValue, ArrayList[] TolerenceText)
		{
			bool bResult = true;

			float[] tempcolor = new float[4];
            tempcolor[0] = (float)CalloutColor.Red;
            tempcolor[1] = (float)CalloutColor.Green;
            tempcolor[2] = (float)CalloutColor.Blue;
			tempcolor[3] = 1;

			double[] TolText = new double[3];
			ArrayList TolUpperLowerText = new ArrayList();
			ArrayList TolUpperLowerTextVal = new ArrayList();
			bool IsTolMaxMinSame = false;
			double TotalWidthOfMaxMinValue = 0.0;

			// Magnitudes decide the layout: {0.1, -0.1} counts as the same and gets one plus/minus
			// entry, while {0.2, -0.1} gets two stacked entries.
			if (Math.Abs(TolerenceDataValue[1]) == Math.Abs(TolerenceDataValue[0]))
			{
				IsTolMaxMinSame = true;
			}

			double Angle = 0;
			Angle = GetAngleofTextDirection();

			// Slot 2, the width drawn so far, is passed as the text size so the tolerance starts
			// past it. For two-value layouts this call also moves the caller's TextSartLocation
			// array.
			GetStPointLocationTolerence(drarinixDimeTextFormat, TextSartLocation, eSCCEDimensionTolerenceInfo,
				IsTolMaxMinSame, ref TolerenceDataValue[2], ref TolText, ref TolUpperLowerText, ref TolUpperLowerTextVal);

			switch (eSCCEDimensionTolerenceInfo)
			{
				case DRARINIX_TOLERENCE_TYPE.DM_PLTT_PLUMIN:
				case DRARINIX_TOLERENCE_TYPE.DM_PLTT_DEVPLUMIN:
				case DRARINIX_TOLERENCE_TYPE.DM_BILATERALSIZE_PLUSMINUS:

					CollectTextWithPrecisionDisplaySame(TolText, TolerenceValue, drarinixDimeTextFormat,tempcolor, eSCCEDimensionTolerenceInfo);

					// With one magnitude, a single plus/minus symbol and the absolute value are
					// drawn, and slot 2 grows by the text width plus one symbol width.
					if (IsTolMaxMinSame)
					{
						DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_PLUSMINUS, (double[])TolUpperLowerTextVal[0], tempcolor, PlaneDetails, Angle);
						TotalWidthOfMaxMinValue = GlUtility.Draw3DAnnotationNotes((double[])TolUpperLowerText[0], tempcolor,
							Math.Abs(TolerenceDataValue[0]).ToString(), PlaneDetails, HorizontalDirection);
						TolerenceDataValue[2] = TolerenceDataValue[2] + TotalWidthOfMaxMinValue + GlUtility.GL3DSymbolWidth;
					}
					else
					{
						// A zero value draws no sign symbol, but its text "0" is still drawn
						// below.
						if (TolerenceDataValue[0] != 0)
						{
							if (TolerenceDataValue[0] > 0)
							{
								DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_GREATER, (double[])TolUpperLowerTextVal[0], tempcolor, PlaneDetails, Angle);
							}
							else
							{
								DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_LESSEQUAL, (double[])TolUpperLowerTextVal[0], tempcolor, PlaneDetails, Angle);
							}
						}
						TotalWidthOfMaxMinValue =  GlUtility.Draw3DAnnotationNotes((double[])TolUpperLowerText[0], tempcolor,
							Math.Abs(TolerenceDataValue[0]).ToString(), PlaneDetails, HorizontalDirection);

						if (TolerenceDataValue[1] != 0)
						{
							if (TolerenceDataValue[1] > 0)
							{
								DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_GREATER, (double[])TolUpperLowerTextVal[1], tempcolor, PlaneDetails, Angle);
							}
							else
							{
								DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_LESSEQUAL, (double[])TolUpperLowerTextVal[1], tempcolor, PlaneDetails, Angle);
							}
						}

						// Both values share one column, so the wider of the two texts is what
						// advances the width.
						TotalWidthOfMaxMinValue = Math.Max(TotalWidthOfMaxMinValue, GlUtility.Draw3DAnnotationNotes((double[])TolUpperLowerText[1], tempcolor,
							Math.Abs(TolerenceDataValue[1]).ToString(), PlaneDetails, HorizontalDirection));
						// Example: with slot 2 at 20 and value texts 5 and 4 wide, slot 2 becomes
						// 25 plus GL3DSymbolWidth.
						TolerenceDataValue[2] = TolerenceDataValue[2] + TotalWidthOfMaxMinValue + GlUtility.GL3DSymbolWidth;
					}
					break;
				// Unlike the branch above, values here go through
				// ConvertDispTolValToStringWithPrecision, so they show a fixed number of
				// characters, and widths are measured after drawing.
				case DRARINIX_TOLERENCE_TYPE.DM_UNILATERALDEVADD_PLUS:
				case DRARINIX_TOLERENCE_TYPE.DM_UNILATERALDEVSUB_MINUS:
					CollectTextWithPrecisionDisplaySame(TolText, TolerenceValue, drarinixDimeTextFormat, tempcolor, eSCCEDimensionTolerenceInfo);
					double MaxwidthMax, heightMax, DepthMax;
					MaxwidthMax = 0; heightMax = 0; DepthMax = 0;
					ArrayList MaxTolString = null;

					if (IsTolMaxMinSame)
					{
						DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_PLUSMINUS, (double[])TolUpperLowerTextVal[0], tempcolor, PlaneDetails, Angle);
						MaxTolString = ConvertDispTolValToStringWithPrecision(Math.Abs(TolerenceDataValue[0]).ToString(), drarinixDimeTextFormat);
						CollectTextWithPrecisionDisplaySame((double[])TolUpperLowerText[0], MaxTolString, drarinixDimeTextFormat, tempcolor, eSCCEDimensionTolerenceInfo);

						FindOpenGlTextWidthHeight(MaxTolString, ref MaxwidthMax, ref heightMax, ref DepthMax);
 					}
					else
					{
						double MaxwidthMin = 0;
						// There is no zero test in this branch, so a zero value gets the LESSEQUAL
						// symbol.
						if (TolerenceDataValue[0] > 0)
						{
							DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_GREATER, (double[])TolUpperLowerTextVal[0], tempcolor, PlaneDetails, Angle);
						}
						else
						{
							DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_LESSEQUAL, (double[])TolUpperLowerTextVal[0], tempcolor, PlaneDetails, Angle);
						}

						MaxTolString = ConvertDispTolValToStringWithPrecision(Math.Abs(TolerenceDataValue[0]).ToString(), drarinixDimeTextFormat);

						CollectTextWithPrecisionDisplaySame((double[])TolUpperLowerText[0], MaxTolString, drarinixDimeTextFormat, tempcolor, eSCCEDimensionTolerenceInfo);

						if (TolerenceDataValue[1] > 0)
						{
							DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_GREATER, (double[])TolUpperLowerTextVal[1], tempcolor, PlaneDetails, Angle);
						}
						else
						{
							DrawPMISymbol(CCESYMBOL.PMISYMBOL_CHARACTERCODE_LESSEQUAL, (double[])TolUpperLowerTextVal[1], tempcolor, PlaneDetails, Angle);
						}
						
						ArrayList MinTolString = ConvertDispTolValToStringWithPrecision(Math.Abs(TolerenceDataValue[1]).ToString(), drarinixDimeTextFormat);
						CollectTextWithPrecisionDisplaySame((double[])TolUpperLowerText[1], MinTolString, drarinixDimeTextFormat, tempcolor, eSCCEDimensionTolerenceInfo);

						// The second measurement reuses heightMax and DepthMax, so only the widths
						// are compared afterwards.
						FindOpenGlTextWidthHeight(MaxTolString, ref MaxwidthMax, ref heightMax, ref DepthMax);
						FindOpenGlTextWidthHeight(MinTolString, ref MaxwidthMin, ref heightMax, ref DepthMax);

						if (MaxwidthMin > MaxwidthMax)
						{
							MaxwidthMax = MaxwidthMin;
						}
 					}
					// The wider value text plus one symbol width is added to the running width, as
					// in the bilateral branch.
					TolerenceDataValue[2] = TolerenceDataValue[2] + MaxwidthMax + GlUtility.GL3DSymbolWidth;
					MaxTolString = null;
					break;
				// Writes the main text at its start, then only the first tolerance text line after
				// it; the running width in slot 2 is left unchanged here.
				case DRARINIX_TOLERENCE_TYPE.DM_SYMMETRICALPOSITION_PLUS:
					WritingTextSequence(TolText, TolerenceValue, tempcolor);
					// CollectTolerenceText returns null when there are no tolerance lines, hence
					// the null test.
					if (TolerenceText != null && TolerenceText.Length > 0)
					{
						WritingTextSequence((double[])TolUpperLowerText[0], TolerenceText[0], tempcolor);
					}
					break;
				// The text pieces are joined into one number, and each tolerance is added to it to
				// give two limit values. For example, "10" with 0.2 and -0.1 gives 10.2 and 9.9.
				case DRARINIX_TOLERENCE_TYPE.DM_MMVS_NONMEASURED:
					int loop = 0;
					ArrayList MMVSDiamString = null;
					string strReq = string.Empty;
					string strNo = string.Empty;
					loop = 0;
					for (; loop < TolerenceValue.Count; loop++)
					{
						strNo += ((ESUSERSTRING)TolerenceValue[loop]).ToString();
					}

					// Nothing is drawn when the joined text is empty or its number is not above
					// zero.
					if (!string.IsNullOrEmpty(strNo) && Convert.ToDouble(strNo) > 0)
					{
						double TotalMMVSDiamVal1 = Convert.ToDouble(strNo) + TolerenceDataValue[0];
						// The mask gets one '1' per character of the number's text, so "10.2" gets
						// "1111".
						for (loop = 0; loop < TotalMMVSDiamVal1.ToString().Length; loop++)
						{
							strReq += "1";
						}
						MMVSDiamString = new ArrayList();
						MMVSDiamString.Add(new ESUSERSTRING(TotalMMVSDiamVal1.ToString(), strReq));

						CollectTextWithPrecisionDisplaySame((double[])TolUpperLowerText[0], MMVSDiamString, drarinixDimeTextFormat, tempcolor, eSCCEDimensionTolerenceInfo);
						MMVSDiamString.Clear();
						MMVSDiamString = null;

						// The mask is emptied so the second value's mask is built to its own
						// length.
						strReq = string.Empty;

						double TotalMMVSDiamVal2 = Convert.ToDouble(strNo) + TolerenceDataValue[1];
						for (loop = 0; loop < TotalMMVSDiamVal2.ToString().Length; loop++)
						{
							strReq += "1";
						}
						MMVSDiamString = new ArrayList();
						MMVSDiamString.Add(new ESUSERSTRING(TotalMMVSDiamVal2.ToString(), strReq));
						CollectTextWithPrecisionDisplaySame((double[])TolUpperLowerText[1], MMVSDiamString, drarinixDimeTextFormat, tempcolor, eSCCEDimensionTolerenceInfo);
						MMVSDiamString.Clear();
						MMVSDiamString = null;
					}
					break;
				// Unhandled types return false, and the caller then draws the plain text instead.
				default:
					bResult = false;
					break;
			}
			TolUpperLowerText.Clear();
			TolUpperLowerText = null;
			TolUpperLowerTextVal.Clear();
			TolUpperLowerTextVal = null;
			TolText = null;
			tempcolor = null;
			return bResult;
		}
		/// <summary>
		/// Builds a fixed-length display string and a matching all-'1' mask of the same length. The
		/// length is the precision length plus two; longer text is cut off, not rounded, and
		/// shorter text is padded with '0'.
		/// </summary>
		ArrayList ConvertDispTolValToStringWithPrecision(string TolerenceValue, ESCCEDimensionTextFormat eSCCEDimensionTextFormat)
		{
			ArrayList arrStr = new ArrayList();
			int loop = 0;
			string str = string.Empty;
			string strReq = string.Empty;

			// Example: if GetPrecisionStringLength gives 2, the length is 4, so "0.1" becomes
			// "0.10" and "0.125" becomes "0.12", each with mask "1111".
			int PrecisionValue = this.GetPrecisionStringLength(eSCCEDimensionTextFormat.PrecisionValue, eSCCEDimensionTextFormat.IsDecimal) + 2;

			for (loop = 0; loop < PrecisionValue; loop++)
			{
				if (TolerenceValue.Length > loop)
					str += Convert.ToString(TolerenceValue[loop]);
				else
					str += "0";
				strReq += "1";
			}

			arrStr.Add(new ESUSERSTRING(str, strReq));

			return arrStr;
		}
		/// <summary>
		/// Fills the anchor points that DrawValueAndTolerenceData draws at. TolText is the main
		/// text start, TolUpperLowerText holds value text points and TolUpperLowerTextVal holds
		/// symbol points. Each type adds a fixed number of entries, and types not listed add none.
		/// </summary>
		void GetStPointLocationTolerence(ESCCEDimensionTextFormat drarinixDimeTextFormat, double[] TextSartLocation, DRARINIX_TOLERENCE_TYPE eSCCEDimensionTolerenceType,
			bool IsTolMaxMinSame, ref double TextStringSize, ref double[] TolText, ref ArrayList TolUpperLowerText, ref ArrayList TolUpperLowerTextVal)
		{
			double Angle = 0;
			Angle = GetAngleofTextDirection();

			double[] rotatedPlaneDetails = new double[PlaneDetails.Length];

			rotatedPlaneDetails = (double[])PlaneDetails.Clone();

			// Only a positive angle rotates the plane copy; zero or negative angles use
			// PlaneDetails unrotated.
			if (Angle > 0)
			{
				GlUtility.ApplyAngle4TransformationMatrix(Angle, PlaneDetails, ref rotatedPlaneDetails);
			}
			switch (eSCCEDimensionTolerenceType)
			{
				case DRARINIX_TOLERENCE_TYPE.DM_PLTT_PLUMIN:
				case DRARINIX_TOLERENCE_TYPE.DM_PLTT_DEVPLUMIN:
				case DRARINIX_TOLERENCE_TYPE.DM_BILATERALSIZE_PLUSMINUS:
				case DRARINIX_TOLERENCE_TYPE.DM_UNILATERALDEVADD_PLUS:
				case DRARINIX_TOLERENCE_TYPE.DM_UNILATERALDEVSUB_MINUS:

					// The main text start is copied before the two-value path moves
					// TextSartLocation, so TolText keeps the original point.
					TolText[0] = TextSartLocation[0];
					TolText[1] = TextSartLocation[1];
					TolText[2] = TextSartLocation[2];

					// For one magnitude, the value goes past the existing text plus one spacing,
					// and the symbol point goes one symbol width further.
					if (IsTolMaxMinSame)
					{
						double[] MaxvalLocation = new double[3];
						double[] MaxSysLocation = new double[3];

						Vector.FindEndPoint(TextSartLocation, TextStringSize + GlUtility.GL3DSpacing, HorizontalDirection, MaxvalLocation);
						Vector.FindEndPoint(MaxvalLocation, GlUtility.GL3DSymbolWidth, HorizontalDirection, MaxSysLocation);

						TolUpperLowerText.Add(MaxvalLocation);
						TolUpperLowerTextVal.Add(MaxSysLocation);
						
						MaxvalLocation = null;
						MaxSysLocation = null;
					}
					else
					{
						// The output is written back into TextSartLocation, so the caller's start
						// point moves past the existing text and both stacked entries are measured
						// from there.
						Vector.FindEndPoint(TextSartLocation, TextStringSize + GlUtility.GL3DSpacing, HorizontalDirection, TextSartLocation);

						double[] MaxvalLocation = new double[3];
						double[] MaxSysLocation = new double[3];
						// When IsDecimal is 0, the offset is a full text height plus spacing;
						// otherwise it is half a text height plus spacing. The value point is
						// offset along the rotated plane, and the symbol point along
						// VerticalOppositeDir.
						if (drarinixDimeTextFormat.IsDecimal == 0)
						{
							GlUtility.TransFormPointThroPlane(TextSartLocation, rotatedPlaneDetails, 0, (GlUtility.GL3DTextHeight + GlUtility.GL3DSpacing ), 0, ref MaxvalLocation);
							Vector.FindEndPoint(TextSartLocation, GlUtility.GL3DSymbolWidth, HorizontalDirection, MaxSysLocation);
							Vector.FindEndPoint(MaxSysLocation, GlUtility.GL3DTextHeight + GlUtility.GL3DSpacing , VerticalOppositeDir, MaxSysLocation);
						}
						else
						{
							GlUtility.TransFormPointThroPlane(TextSartLocation, rotatedPlaneDetails, 0, (GlUtility.GL3DTextHeight / 2.0) + GlUtility.GL3DSpacing , 0, ref MaxvalLocation);
							Vector.FindEndPoint(TextSartLocation, GlUtility.GL3DSymbolWidth, HorizontalDirection, MaxSysLocation);
							Vector.FindEndPoint(MaxSysLocation, GlUtility.GL3DTextHeight / 2.0 + GlUtility.GL3DSpacing , VerticalOppositeDir, MaxSysLocation);
						}
						TolUpperLowerText.Add(MaxvalLocation);
						TolUpperLowerTextVal.Add(MaxSysLocation);
						
						MaxvalLocation = null;
						// Fresh arrays are needed because the lists hold references to the
						// previous arrays, and writing into those would move the first entry too.
						MaxvalLocation = new double[3];
						MaxSysLocation = null;
						MaxSysLocation = new double[3];
						if (drarinixDimeTextFormat.IsDecimal == 0)
						{
							// The second entry uses the negated plane offset. Its symbol point
							// moves along VerticalDirection by a text height plus two spacings
							// when IsDecimal is 0, and by half a text height plus one spacing
							// otherwise.
							GlUtility.TransFormPointThroPlane(TextSartLocation, rotatedPlaneDetails, 0, (GlUtility.GL3DTextHeight + GlUtility.GL3DSpacing)*-1, 0, ref MaxvalLocation);
							Vector.FindEndPoint(TextSartLocation, GlUtility.GL3DSymbolWidth, HorizontalDirection, MaxSysLocation);
							Vector.FindEndPoint(MaxSysLocation, GlUtility.GL3DTextHeight + GlUtility.GL3DSpacing * 2.0, VerticalDirection, MaxSysLocation);
						}
						else
						{
							GlUtility.TransFormPointThroPlane(TextSartLocation, rotatedPlaneDetails, 0, (GlUtility.GL3DTextHeight / 2.0 * -1), 0, ref MaxvalLocation);
							Vector.FindEndPoint(TextSartLocation, GlUtility.GL3DSymbolWidth, HorizontalDirection, MaxSysLocation);
							Vector.FindEndPoint(MaxSysLocation, GlUtility.GL3DTextHeight / 2.0 + GlUtility.GL3DSpacing, VerticalDirection, MaxSysLocation);
						}
						TolUpperLowerText.Add(MaxvalLocation);
						TolUpperLowerTextVal.Add(MaxSysLocation);
						
						MaxvalLocation = null;
						MaxSysLocation = null;
					}
					break;
				// Puts the main text half a text height toward VerticalOppositeDir. It adds two
				// value points at equal distances on either side: twice the text height when
				// IsDecimal is 0, otherwise twice the spacing. No symbol points are added.
				case DRARINIX_TOLERENCE_TYPE.DM_MMVS_NONMEASURED:

					Vector.FindEndPoint(TextSartLocation, GlUtility.GL3DTextHeight / 2.0, VerticalOppositeDir, TolText);

					double[] newDistLocationVal1 = new double[3];
					if (drarinixDimeTextFormat.IsDecimal == 0)
					{
						Vector.FindEndPoint(TextSartLocation, GlUtility.GL3DTextHeight * 2.0, VerticalOppositeDir, newDistLocationVal1);
					}
					else
					{
						Vector.FindEndPoint(TextSartLocation, 2.0 * GlUtility.GL3DSpacing, VerticalOppositeDir, newDistLocationVal1);
					}
					TolUpperLowerText.Add(newDistLocationVal1);
					newDistLocationVal1 = null;

					double[] newDistLocationVal = new double[3];
					if (drarinixDimeTextFormat.IsDecimal == 0)
					{
						Vector.FindEndPoint(TextSartLocation, GlUtility.GL3DTextHeight * 2.0, VerticalDirection, newDistLocationVal);
					}
					else
					{
						Vector.FindEndPoint(TextSartLocation, 2.0 * GlUtility.GL3DSpacing, VerticalDirection, newDistLocationVal);
					}
					
					TolUpperLowerText.Add(newDistLocationVal);
					
					newDistLocationVal = null;
					break;
				// Adds one value point past the existing text plus one spacing, on the same line
				// as the main text.
				case DRARINIX_TOLERENCE_TYPE.DM_SYMMETRICALPOSITION_PLUS:

					double[] TolValLocation = new double[3];
					TolText[0] = TextSartLocation[0];
					TolText[1] = TextSartLocation[1];
					TolText[2] = TextSartLocation[2];

					Vector.FindEndPoint(TextSartLocation, TextStringSize + GlUtility.GL3DSpacing, HorizontalDirection, TolValLocation);
					TolUpperLowerText.Add(TolValLocation);
					
					break;
			}
		}
		/// <summary>
		/// Draws the tolerance only when HasTolerence is 1 and a start point exists. MainTextWidth
		/// is passed in and out so later text can be placed after the tolerance.
		/// </summary>
		void SortandDrawDimensionalTolerenceValue(ESCCEDimensionTextFormat drarinixDimeTextFormat, double[] TextSartLocation,
			ArrayList TextArrayList, ESCCEDimensionTolerenceInfo eSCCEDimensionTolerenceInfo, ref double MainTextWidth)
		{
			if (eSCCEDimensionTolerenceInfo.HasTolerence == 1 && TextSartLocation != null)
			{
				double[] TolerenceDataValue = new double[3];
				ArrayList[] TolerenceText;
				TolerenceText = CollectTolerenceText(eSCCEDimensionTolerenceInfo);

				// The stored values are swapped: TolerenceValue[1] becomes the first entry drawn
				// and TolerenceValue[0] the second.
				TolerenceDataValue[0] = eSCCEDimensionTolerenceInfo.TolerenceValue[1];
				TolerenceDataValue[1] = eSCCEDimensionTolerenceInfo.TolerenceValue[0];

				TolerenceDataValue[2] = MainTextWidth;

				bool Result = DrawValueAndTolerenceData(drarinixDimeTextFormat, eSCCEDimensionTolerenceInfo.DimTolType,
					TextSartLocation, TextArrayList, ref TolerenceDataValue, TolerenceText);

				// When the type is not handled, the dimension text is drawn at the start point
				// with no tolerance, and the width is left as it came in.
				if (!Result)
				{
					float[] tempcolor = new float[4];
					tempcolor[0] = (float)CalloutColor.Red;
					tempcolor[1] = (float)CalloutColor.Green;
					tempcolor[2] = (float)CalloutColor.Blue;
					tempcolor[3] = (float)1;
					CollectTextWithPrecisionDisplaySame(TextSartLocation, TextArrayList, drarinixDimeTextFormat, tempcolor, DRARINIX_TOLERENCE_TYPE.DRARINIX_TOLERENCE_TYPE_NONE);
					tempcolor = null;
				}
				// For symmetrical and MMVS types, slot 2 is not changed, so MainTextWidth comes
				// back unchanged.
				MainTextWidth = TolerenceDataValue[2];
			}
		}

		/// <summary>
		/// Sizes the callout box from the dimension text and stores its four corners in the shared
		/// corner fields. It then draws a frame for rectangle, triangle and circle text groups.
		/// </summary>
		void DrawDimensionTextCallout(ESCCEDimensionTextInfo drariNixDimensionTextInfo,
			ESCCEDimensionTolerenceInfo drariNixDimensionTolerenceInfo, ArrayList[] DimStringColl, bool IsMainText, 
			DRARINIX_DIMENSION_DUAL_TEXTPOSITION DualTextPos,
			ArrayList CornerPoints)
		{
			// The corner fields are allocated on first use; after that they are overwritten in
			// place through CopyPoint and FindEndPoint.
			if (LeftBottom == null)
				LeftBottom = new double[3];
			if (LeftTop == null)
				LeftTop = new double[3];
			if (RightBottom == null)
				RightBottom = new double[3];
			if (RightTop == null)
				RightTop = new double[3];

            m_DRARINIXCalloutType = drariNixDimensionTextInfo.DimFrameDet.DimFrameType;

			double MaxwidthMax, heightMax, DepthMax;
			MaxwidthMax = 0; heightMax = 0; DepthMax = 0;

			// The box's bottom-left corner starts at the callout location, moved back by one
			// spacing horizontally and half a spacing vertically.
			CopyPoint(m_dCalloutLocation, ref LeftBottom);

			Vector.FindEndPoint(LeftBottom, GlUtility.GL3DSpacing , HorizontalOppositeDir, LeftBottom);
			Vector.FindEndPoint(LeftBottom, GlUtility.GL3DSpacing / 2.0, VerticalDirection, LeftBottom);

			if (DimStringColl != null && DimStringColl.Length > 0)
			{
				for (int count = 0; count < DimStringColl.Length; count++)
				{
					// The break after the first pass means only the first string of each
					// collection is measured.
					for (int loop = 0; loop < DimStringColl[count].Count; loop++)
					{
						if (!IsMainText)
						{
							GetDimensionTextStartPosition(LeftBottom, DualTextPos, IsMainText, DimStringColl[loop], ref LeftBottom);
						}
						ArrayList userString = new ArrayList();
						userString.Add((ESUSERSTRING)DimStringColl[count][loop]);
						FindOpenGlTextWidthHeight(userString, ref MaxwidthMax, ref heightMax, ref DepthMax);
						if (loop == 0)
						{
							break;
						}
					}
				}
			}

			// The box is the measured height plus half a spacing tall, and the measured width plus
			// one spacing wide.
			Vector.FindEndPoint(LeftBottom, heightMax + GlUtility.GL3DSpacing / 2.0, VerticalOppositeDir, LeftTop);

			Vector.FindEndPoint(LeftTop, MaxwidthMax + GlUtility.GL3DSpacing, HorizontalDirection, RightTop);
			Vector.FindEndPoint(LeftBottom, MaxwidthMax + GlUtility.GL3DSpacing, HorizontalDirection, RightBottom);

			switch (drariNixDimensionTextInfo.DimFrameDet.DimTextGroupDet)
			{
				case DRARINIX_DIMENSION_TEXTGROUP_DET.DTF_TEXT_RECTANGLE:
				case DRARINIX_DIMENSION_TEXTGROUP_DET.DTF_TEXT_TRIANGLE:
				case DRARINIX_DIMENSION_TEXTGROUP_DET.DTF_TEXT_CIRCLE:
					DrawDimensionCallout(drariNixDimensionTextInfo.DimFrameDet.DimTextFrameDet, null);
					break;
			}
		}

		/// <summary>
		/// Draws the frame from the current corner fields. A rounded rectangle can first take its
		/// corners from CornerPoints in the order top-left, bottom-left, bottom-right, top-right,
		/// so that list needs four entries; other frame types draw nothing.
		/// </summary>
		void DrawDimensionCallout(DRARINIX_DIMENSION_TEXTFRAME_DET drariNix_DIMENSION_TEXTFRAME_DET, ArrayList CornerPoints)
		{
			switch (drariNix_DIMENSION_TEXTFRAME_DET)
			{
				case DRARINIX_DIMENSION_TEXTFRAME_DET.DTF_RECTANGLE:
                case DRARINIX_DIMENSION_TEXTFRAME_DET.DTF_TRIANGLE:
					DrawCalloutSymbol();
					break;
                case DRARINIX_DIMENSION_TEXTFRAME_DET.DTF_ROUNDED_RECTANGLE:
					if (CornerPoints != null && CornerPoints.Count > 0)
					{
						CopyPoint((double[])CornerPoints[0], ref LeftTop);
						CopyPoint((double[])CornerPoints[1], ref LeftBottom);
						CopyPoint((double[])CornerPoints[2], ref RightBottom);
						CopyPoint((double[])CornerPoints[3], ref RightTop);
					}
					DrawCalloutSymbol();
					break;
			}
		}
		/// <summary>
		/// Appends one ESUSERSTRING per string of each line to UserStringList, built from the
		/// string's length and data.
		/// </summary>
		unsafe void CollectUserStringInArrayList(ESCCEPMITextData eSCCEPMITextData, ref ArrayList UserStringList)
		{
			if (eSCCEPMITextData.CCEPMIText_NoLInes > 0)
			{
				for (int loop1 = 0; loop1 < eSCCEPMITextData.CCEPMIText_NoLInes; loop1++)
				{
					if (eSCCEPMITextData.CCEPMIText_DataInLineCollection[loop1].CCEPMIText_NoString > 0)
					{
						for (int loop2 = 0; loop2 < eSCCEPMITextData.CCEPMIText_DataInLineCollection[loop1].CCEPMIText_NoString; loop2++)
						{
							UserStringList.Add(
								new ESUSERSTRING
									(eSCCEPMITextData.CCEPMIText_DataInLineCollection[loop1].CCEPMIText_StringCollection[loop2].DRARINIX_PMIText_UserDataCollection.Length,
									eSCCEPMITextData.CCEPMIText_DataInLineCollection[loop1].CCEPMIText_StringCollection[loop2].DRARINIX_PMIText_UserDataCollection.StringData));
						}
					}
					else
					{
						// A line with no strings still adds an empty entry, so every line is
						// represented in the list.
						UserStringList.Add(new ESUSERSTRING("", ""));
					}
				}
			}			
		}

		/// <summary>
		/// Returns null when there are no tolerance text lines; otherwise it returns one list per
		/// line, and that list stays empty when the line holds no text.
		/// </summary>
		unsafe ArrayList[] CollectTolerenceText(ESCCEDimensionTolerenceInfo eSCCEDimensionTolerenceInfo)
		{
			ArrayList[] TolerenceText = null;
			if (eSCCEDimensionTolerenceInfo.NoTolTextLine > 0)
			{
				TolerenceText = new ArrayList[eSCCEDimensionTolerenceInfo.NoTolTextLine];
				for (int loop = 0; loop < eSCCEDimensionTolerenceInfo.NoTolTextLine; loop++)
				{
					TolerenceText[loop] = new ArrayList();
					if (eSCCEDimensionTolerenceInfo.TolTextLineCollection[loop].CCEPMIText_NoLInes > 0)
					{
						CollectUserStringInArrayList(eSCCEDimensionTolerenceInfo.TolTextLineCollection[loop], ref TolerenceText[loop]);
					}
				}
			}
			return TolerenceText;
		}
		/// <summary>
		/// Works the same way as CollectTolerenceText for the dimension text entries: it returns
		/// null for none, and otherwise one list per entry, which may be empty.
		/// </summary>
		unsafe ArrayList[] CollectDimensionText(ESCCEDimensionTextInfo drariNixDimensionTextInfo)
		{
			ArrayList[] DimText = null;
			if (drariNixDimensionTextInfo.NoText > 0)
			{
				DimText = new ArrayList[drariNixDimensionTextInfo.NoText];
				for (int loop = 0; loop < drariNixDimensionTextInfo.NoText; loop++)
				{
					DimText[loop] = new ArrayList();
					if (drariNixDimensionTextInfo.DimTextCollection[loop].CCEPMIText_NoLInes > 0)
					{
						CollectUserStringInArrayList(drariNixDimensionTextInfo.DimTextCollection[loop], ref DimText[loop]);
					}
				}
			}
			return DimText;
		}		
    }
}
