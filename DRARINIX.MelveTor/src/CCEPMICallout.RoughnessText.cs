/*
 * Lays out and draws a surface-roughness PMI callout with OpenGL. DrawRoughnessText copies each
 * text group of the roughness record into its own one-element ArrayList array and measures it with
 * FindOpenGlTextWidthHeight. It combines the widths into the callout extents, stores them in
 * m_HorizontalDistance and m_VerticalDistance, and hands them to
 * CalculateCalloutCornerPointsForRoughness before reading the center back with
 * GetCalloutCenterPoint. Every text, the roughness symbol and the lay symbol are then placed by
 * offsets from that center, and CCEPMI_IsRoughnessInverted mirrors each offset.
 * DrawRoughnessSurfaceLaySymbol draws the lay mark as lines, a PMI symbol or one letter, and
 * SetDimensionType only stores a value.
 */
using System;
using Microsoft.Win32;
using DRARINIX;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;

namespace DRARINIX.MelveTor
{
	public partial struct CCEPMICallout
	{
		/// <summary>
		/// Measures, sizes and draws the whole roughness callout in two passes: first every text
		/// group is measured and the callout extents are set on the struct, then each non-empty
		/// group is written at its own row and column. The measuring pass must finish first,
		/// because the extents and the column offsets used when writing all come from the measured
		/// widths.
		/// </summary>
		internal unsafe void DrawRoughnessText(ESCCEGenericPMIRoughness drarinixGenericPMIRoughness)
		{
			// Returns early only when both the callout location and the plane details are null; if
			// either one is set, drawing goes ahead.
			if(m_dCalloutLocation == null && PlaneDetails == null)
			{
				return;
			}
			// One loop index is reused by every copy loop below.
			int i=0;
			System.Collections.ArrayList[] arlstRoughness = null;
			double dTextHeight = 0;
			double dMaxSymbolWC = 0, dMaxLmtUpperWhite = 0;
			double dMaxLmtLowerWhite = 0, dMaxTreatWhite = 0;
			double dMaxSurfLayUserWhite = 0, dMaxOtherWhite = 0;
			double dMaxFirstCutOffWhite = 0, dMaxSecondCutOffWhite = 0;
			double dMaxRetentionWhite =0;
			double dMaxSpacing = 0;
			// Number of extra text widths of padding added to the total horizontal extent after
			// both columns are summed.
			int numberOfWhiteSpace = 3;
			// Local copy of the stored callout position, passed to the corner-point calculation.
			UnifiedInterop.DRARINIX_CALLOUT_POSITION Graph_Calloutpos = m_DRARINIXCalloutPosition;
			//To Find The Width of each Roughness text
			//Find the width of Text "Roughness Max Limit"
			arlstRoughness = new System.Collections.ArrayList[1];
			// Each text group sits in a one-element ArrayList array because
			// FindOpenGlTextWidthHeight and WriteOpenGLTextDetails both take that shape. The same
			// array is used for measuring and later for writing.
			arlstRoughness[0]= new System.Collections.ArrayList();
			//To Get Width of Text Max Limit
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MaxLimit.CCEPMIText_NoString;i++)
			{			
				// The loop bound is CCEPMIText_NoString, not the collection length, so the count
				// field decides how many entries are copied. Each entry becomes an ESUSERSTRING
				// built from its length and string data.
				arlstRoughness[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MaxLimit.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MaxLimit.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The width of the max-limit text lands in dMaxSymbolWC. The same dMaxSpacing and
			// dTextHeight are passed by ref to every measuring call, so each call sees whatever
			// the previous one left in them.
			FindOpenGlTextWidthHeight(arlstRoughness,ref dMaxSymbolWC, ref dMaxSpacing, ref dTextHeight);
			//To Get Width of Text Min Limit
			System.Collections.ArrayList[] arlstRoughnessMinLmt = new System.Collections.ArrayList[1];
			arlstRoughnessMinLmt[0]= new System.Collections.ArrayList();
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MinLimit.CCEPMIText_NoString;i++)
			{
				arlstRoughnessMinLmt[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MinLimit.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MinLimit.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The min-limit width is stored in dMaxLmtUpperWhite, and that variable is used for
			// the min-limit text from here on.
			FindOpenGlTextWidthHeight(arlstRoughnessMinLmt,ref dMaxLmtUpperWhite, ref dMaxSpacing, ref dTextHeight);
			//To Get Width of Text Machining Allowance
			System.Collections.ArrayList[] arlstRoughnessMachinAlw = new System.Collections.ArrayList[1];
			arlstRoughnessMachinAlw[0]= new System.Collections.ArrayList();
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MachiningAllowance.CCEPMIText_NoString;i++)
			{
				arlstRoughnessMachinAlw[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MachiningAllowance.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_MachiningAllowance.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The machining-allowance width is stored in dMaxLmtLowerWhite.
			FindOpenGlTextWidthHeight(arlstRoughnessMachinAlw,ref dMaxLmtLowerWhite, ref dMaxSpacing, ref dTextHeight);
			System.Collections.ArrayList[] arlstRoughnessTreatment = new System.Collections.ArrayList[1];
			arlstRoughnessTreatment[0]= new System.Collections.ArrayList();
			//To Get Width of Text Surface Lay Treatment Text
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Treatment.CCEPMIText_NoString;i++)
			{
				arlstRoughnessTreatment[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Treatment.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Treatment.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The treatment width, later the starting value of chw1 and the horizontal shift of
			// the treatment text when inverted.
			FindOpenGlTextWidthHeight(arlstRoughnessTreatment,ref dMaxTreatWhite, ref dMaxSpacing, ref dTextHeight);
			//To Get Width of Text Surface Lay User Defined Text
			System.Collections.ArrayList[] arlstRoughnessSurfLayUser = new System.Collections.ArrayList[1];
			arlstRoughnessSurfLayUser[0]= new System.Collections.ArrayList();
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_SurfaceLay_TextUserDefined.CCEPMIText_NoString;i++)
			{
				arlstRoughnessSurfLayUser[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_SurfaceLay_TextUserDefined.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_SurfaceLay_TextUserDefined.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The user-defined surface-lay width feeds both dUppperWhiteSpace and chw1.
			FindOpenGlTextWidthHeight(arlstRoughnessSurfLayUser,ref dMaxSurfLayUserWhite, ref dMaxSpacing, ref dTextHeight);
			System.Collections.ArrayList[] arlstRoughnessOther = new System.Collections.ArrayList[1];
			arlstRoughnessOther[0]= new System.Collections.ArrayList();
			//To Get Width of Text Other Text
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Other.CCEPMIText_NoString;i++)
			{
				arlstRoughnessOther[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Other.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Other.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The other-text width; zero here picks the three-row layout, and any other value
			// picks the four-row layout.
			FindOpenGlTextWidthHeight(arlstRoughnessOther,ref dMaxOtherWhite, ref dMaxSpacing, ref dTextHeight);
			System.Collections.ArrayList[] arlstRoughnessFistCutoff = new System.Collections.ArrayList[1];
			arlstRoughnessFistCutoff[0]= new System.Collections.ArrayList();
			//To Get Width of Text Other FirstCutoff
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_FirstCutoff.CCEPMIText_NoString;i++)
			{
				arlstRoughnessFistCutoff[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_FirstCutoff.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_FirstCutoff.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			FindOpenGlTextWidthHeight(arlstRoughnessFistCutoff, ref dMaxFirstCutOffWhite, ref dMaxSpacing, ref dTextHeight);
			System.Collections.ArrayList[] arlstRoughnessSecCutoff = new System.Collections.ArrayList[1];
			arlstRoughnessSecCutoff[0]= new System.Collections.ArrayList();
			//To Get Width of Text Other SecondCutoff
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_SecondCutoff.CCEPMIText_NoString;i++)
			{
				arlstRoughnessSecCutoff[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_SecondCutoff.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_SecondCutoff.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The second-cutoff width sets one of the right-column candidates.
			FindOpenGlTextWidthHeight(arlstRoughnessSecCutoff, ref dMaxSecondCutOffWhite, ref dMaxSpacing, ref dTextHeight);
			System.Collections.ArrayList[] arlstRoughnessRoughness = new System.Collections.ArrayList[1];
			arlstRoughnessRoughness[0]= new System.Collections.ArrayList();
			//To Get Width of Text Roughness
			for(i=0;i<drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Roughness.CCEPMIText_NoString;i++)
			{
				arlstRoughnessRoughness[0].Add(new ESUSERSTRING(drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Roughness.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.Length, drarinixGenericPMIRoughness.CCEPMI_Roughness_Text_Roughness.CCEPMIText_StringCollection[i].DRARINIX_PMIText_UserDataCollection.StringData));
			}
			// The width of the roughness text is stored in dMaxRetentionWhite.
			FindOpenGlTextWidthHeight(arlstRoughnessRoughness, ref dMaxRetentionWhite, ref dMaxSpacing, ref dTextHeight);
			// dUppperWhiteSpace is the largest of the first-cutoff width, the user-defined lay
			// width and GL3DSymbolWidth. For example, widths 5, 8 and 6 give 8. It sets where the
			// right-hand column (second cutoff, other, roughness) starts.
			double dUppperWhiteSpace = dMaxFirstCutOffWhite;
			if (dUppperWhiteSpace < dMaxSurfLayUserWhite)
				dUppperWhiteSpace = dMaxSurfLayUserWhite;
			if(dUppperWhiteSpace < GlUtility.GL3DSymbolWidth)
				dUppperWhiteSpace = GlUtility.GL3DSymbolWidth;
			//Calculation to Find the maximum roughness width
			double chw1 = dMaxTreatWhite;
			double dmaxCalloutWidth = 0;
			// Left-column width: each of the three left texts plus two text widths, with the
			// largest kept. ArrayList.Sort orders the boxed doubles ascending, so the last element
			// is the maximum. Example: widths 10, 12 and 7 with GL3DTextWidth 1 become 11, 13 and
			// 8, giving 13.
			System.Collections.ArrayList arlstCalloutWidth = new System.Collections.ArrayList();
			arlstCalloutWidth.Add(dMaxSymbolWC + 2 * GlUtility.GL3DTextWidth);
			arlstCalloutWidth.Add(dMaxLmtUpperWhite + 2 * GlUtility.GL3DTextWidth);
			arlstCalloutWidth.Add(dMaxLmtLowerWhite + 2 * GlUtility.GL3DTextWidth);
			arlstCalloutWidth.Sort();
			dmaxCalloutWidth = (double)arlstCalloutWidth[arlstCalloutWidth.Count-1];
			// The same list is reused for the right-column candidates.
			arlstCalloutWidth.Clear();
			// With no other text the callout has three rows: three text heights and five spacings
			// high.
			if (dMaxOtherWhite == 0)
			{
				arlstCalloutWidth.Add(chw1);
				// Right-column candidates are the column start dUppperWhiteSpace plus four text
				// widths plus each text's width; the treatment width competes unpadded.
				arlstCalloutWidth.Add(dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxSecondCutOffWhite);
				arlstCalloutWidth.Add(dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxRetentionWhite);
				arlstCalloutWidth.Sort();
				// Horizontal extent is the left-column maximum plus the right-column maximum.
				// Example: 13 and 20 give 33 before the padding is added.
				m_HorizontalDistance = dmaxCalloutWidth + (double)arlstCalloutWidth[arlstCalloutWidth.Count - 1];
				m_VerticalDistance = 3 * GlUtility.GL3DTextHeight + 5 * GlUtility.GL3DSpacing;
			}
			else
			{
				// With other text present the callout has four rows (four heights and six
				// spacings), and the other text joins the right-column candidates.
				arlstCalloutWidth.Add(chw1);
				arlstCalloutWidth.Add(dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxOtherWhite);
				arlstCalloutWidth.Add(dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxSecondCutOffWhite);
				arlstCalloutWidth.Add(dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxRetentionWhite);
				arlstCalloutWidth.Sort();
				m_HorizontalDistance = dmaxCalloutWidth + (double)arlstCalloutWidth[arlstCalloutWidth.Count - 1];
				m_VerticalDistance = 4 * GlUtility.GL3DTextHeight + 6 * GlUtility.GL3DSpacing;
			}

			// chw1 grows to the largest of treatment, first plus second cutoff, and roughness plus
			// user-defined lay, then gains two text widths. Example: treatment 6, cutoffs 3 and 4,
			// roughness 2 and lay 3 give 7, then 9 with GL3DTextWidth 1. The result is used only
			// as the width handed to DrawRoughnessSymbol.
			if(chw1 < dMaxFirstCutOffWhite + dMaxSecondCutOffWhite)
			{
				chw1 = (dMaxFirstCutOffWhite + dMaxSecondCutOffWhite);
			}
			if(chw1 < dMaxRetentionWhite + dMaxSurfLayUserWhite)
			{
				chw1 = dMaxRetentionWhite + dMaxSurfLayUserWhite;
			}
			chw1 = chw1 + GlUtility.GL3DTextWidth * 2;
			arlstCalloutWidth.Clear();
			arlstCalloutWidth = null;
			// Adds three text widths of padding. The stored extent is then used for the corner
			// points.
			m_HorizontalDistance = m_HorizontalDistance + numberOfWhiteSpace*GlUtility.GL3DTextWidth;
			// Corner points are computed from the position, the left-column width and both
			// extents. GetCalloutCenterPoint is called only after this.
			CalculateCalloutCornerPointsForRoughness(Graph_Calloutpos, dmaxCalloutWidth, m_HorizontalDistance, m_VerticalDistance);
			double [] CalloutCenter = new double[3];
			CalloutCenter = GetCalloutCenterPoint();
			//Calculate to Write the Roughness Symbol
			DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, m_VerticalDistance/2, VerticalDirection, CalloutCenter);
			// The symbol is drawn before any text, using the enlarged chw1 and the other-text
			// width.
			DrawRoughnessSymbol(CalloutCenter, drarinixGenericPMIRoughness.CCEPMI_Roughness_Symbol, drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted, chw1, dMaxOtherWhite);
			//To Write the Max Limit
			if (arlstRoughness.Length > 0 && arlstRoughness[0] != null && arlstRoughness[0].Count > 0)
			{
				double[] ptCurWtrOrigin = new double[3];
				if(drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 3 * GlUtility.GL3DTextHeight + 3 * GlUtility.GL3DSpacing, VerticalDirection, ptCurWtrOrigin);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrOrigin, 3 * GlUtility.GL3DTextWidth, HorizontalDirection, ptCurWtrOrigin);
				}
				else
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 2 * GlUtility.GL3DTextHeight + 3 * GlUtility.GL3DSpacing, VerticalOppositeDir, ptCurWtrOrigin);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrOrigin, dMaxSymbolWC, HorizontalOppositeDir, ptCurWtrOrigin);
				}
				WriteOpenGLTextDetails(ptCurWtrOrigin, arlstRoughness);
				ptCurWtrOrigin = null;
			}
			//To Write the Min Limit
			if (arlstRoughnessMinLmt.Length > 0 && arlstRoughnessMinLmt[0] != null && arlstRoughnessMinLmt[0].Count > 0)
			{
				// Min-limit row, one row closer to the center than the max limit in both modes:
				// two heights plus two spacings up when inverted, one height plus two spacings
				// down otherwise. When not inverted it is pulled left by its own width.
				double[] ptCurWtrMinOrigin = new double[3];
				if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 2 * GlUtility.GL3DTextHeight + 2 * GlUtility.GL3DSpacing, VerticalDirection, ptCurWtrMinOrigin);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrMinOrigin, 3 * GlUtility.GL3DTextWidth, HorizontalDirection, ptCurWtrMinOrigin);
				}
				else
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DTextHeight + 2 * GlUtility.GL3DSpacing, VerticalOppositeDir, ptCurWtrMinOrigin);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrMinOrigin, dMaxLmtUpperWhite, HorizontalOppositeDir, ptCurWtrMinOrigin);
				}
				WriteOpenGLTextDetails(ptCurWtrMinOrigin, arlstRoughnessMinLmt);
				ptCurWtrMinOrigin = null;
			}
			//To Write the Machining Allowance
			if (arlstRoughnessMachinAlw.Length > 0 && arlstRoughnessMachinAlw[0] != null && arlstRoughnessMachinAlw[0].Count > 0)
			{
				// Machining-allowance row is closest to the center: one height plus one spacing up
				// when inverted, only one spacing down otherwise. In both modes it is offset by
				// one extra text width compared with the left-column pattern.
				double[] ptCurWtrMachinAlw = new double[3];
				if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DTextHeight + GlUtility.GL3DSpacing, VerticalDirection, ptCurWtrMachinAlw);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrMachinAlw, 3 * GlUtility.GL3DTextWidth + GlUtility.GL3DTextWidth, HorizontalDirection, ptCurWtrMachinAlw);
				}
				else
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DSpacing, VerticalOppositeDir, ptCurWtrMachinAlw);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrMachinAlw, dMaxLmtLowerWhite + GlUtility.GL3DTextWidth, HorizontalOppositeDir, ptCurWtrMachinAlw);
				}
				WriteOpenGLTextDetails(ptCurWtrMachinAlw, arlstRoughnessMachinAlw);
				ptCurWtrMachinAlw = null;
			}
			// The treatment row shifts with the layout. With no other text it shares the max-limit
			// row. With other text it moves one row further out (four heights plus four spacings
			// inverted, three heights plus four spacings otherwise) and the other text takes the
			// max-limit row.
			if(dMaxOtherWhite == 0)
			{
				if (arlstRoughnessTreatment.Length > 0 && arlstRoughnessTreatment[0] != null && arlstRoughnessTreatment[0].Count > 0)
				{
					double[] ptCurWtrTreat = new double[3];
					//To Write the Surface Lay Treatment
					if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 3 * GlUtility.GL3DTextHeight + 3 * GlUtility.GL3DSpacing, VerticalDirection, ptCurWtrTreat);
						// Inverted texts in the right-hand group are moved opposite the horizontal
						// direction by their offset plus their own width, mirroring the
						// non-inverted placement.
						DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrTreat, 5 * GlUtility.GL3DTextWidth + dMaxTreatWhite, HorizontalOppositeDir, ptCurWtrTreat);
					}
					else
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 2 * GlUtility.GL3DTextHeight + 3 * GlUtility.GL3DSpacing, VerticalOppositeDir, ptCurWtrTreat);
						DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrTreat, 5 * GlUtility.GL3DTextWidth, HorizontalDirection, ptCurWtrTreat);
					}
					WriteOpenGLTextDetails(ptCurWtrTreat, arlstRoughnessTreatment);
					ptCurWtrTreat = null;
				}
			}
			else
			{
				if (arlstRoughnessTreatment.Length > 0 && arlstRoughnessTreatment[0] != null && arlstRoughnessTreatment[0].Count > 0)
				{
					double[] ptCurWtrTreat = new double[3];
					//To Write the Surface Lay Treatment
					if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 4 * GlUtility.GL3DTextHeight + 4 * GlUtility.GL3DSpacing, VerticalDirection, ptCurWtrTreat);
						DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrTreat, 5 * GlUtility.GL3DTextWidth + dMaxTreatWhite, HorizontalOppositeDir, ptCurWtrTreat);
					}
					else
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 3 * GlUtility.GL3DTextHeight + 4 * GlUtility.GL3DSpacing, VerticalOppositeDir, ptCurWtrTreat);
						DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrTreat, 5 * GlUtility.GL3DTextWidth, HorizontalDirection, ptCurWtrTreat);
					}
					WriteOpenGLTextDetails(ptCurWtrTreat, arlstRoughnessTreatment);
					ptCurWtrTreat = null;
				}
				//To Write the Other Text
				if (arlstRoughnessOther.Length > 0 && arlstRoughnessOther[0] != null && arlstRoughnessOther[0].Count > 0)
				{
					double[] ptCurWtrMeth = new double[3];
					if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 3 * GlUtility.GL3DTextHeight + 3 * GlUtility.GL3DSpacing, VerticalDirection, ptCurWtrMeth);
						// The other text uses the right-column start, dUppperWhiteSpace plus four
						// text widths, matching its candidate in the width calculation.
						DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrMeth, dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxOtherWhite, HorizontalOppositeDir, ptCurWtrMeth);
					}
					else
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 2 * GlUtility.GL3DTextHeight + 3 * GlUtility.GL3DSpacing, VerticalOppositeDir, ptCurWtrMeth);
						DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrMeth, dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth, HorizontalDirection, ptCurWtrMeth);
					}
					WriteOpenGLTextDetails(ptCurWtrMeth, arlstRoughnessOther);
					ptCurWtrMeth = null;
				}
			}
			//Write Text First Cutoff
			if (arlstRoughnessFistCutoff.Length > 0 && arlstRoughnessFistCutoff[0] != null && arlstRoughnessFistCutoff[0].Count > 0)
			{
				double[] ptFirstCutOff = new double[3];
				if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 2 * GlUtility.GL3DTextHeight + 2 * GlUtility.GL3DSpacing, VerticalDirection, ptFirstCutOff);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptFirstCutOff, 3 * GlUtility.GL3DTextWidth + dMaxFirstCutOffWhite, HorizontalOppositeDir, ptFirstCutOff);
				}
				else
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DTextHeight + 2 * GlUtility.GL3DSpacing, VerticalOppositeDir, ptFirstCutOff);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptFirstCutOff, 3 * GlUtility.GL3DTextWidth, HorizontalDirection, ptFirstCutOff);
				}
				WriteOpenGLTextDetails(ptFirstCutOff, arlstRoughnessFistCutoff);
				ptFirstCutOff = null;
			}
			// Second cutoff shares the same row, starting at the right-column offset so it clears
			// the first cutoff, the user-defined lay text and the symbol width.
			if (arlstRoughnessSecCutoff.Length > 0 && arlstRoughnessSecCutoff[0] != null && arlstRoughnessSecCutoff[0].Count > 0)
			{
				double[] ptScndCutOff = new double[3];
				//Write Text Second Cutoff
				if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, 2 * GlUtility.GL3DTextHeight + 2 * GlUtility.GL3DSpacing, VerticalDirection, ptScndCutOff);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptScndCutOff, dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxSecondCutOffWhite, HorizontalOppositeDir, ptScndCutOff);
				}
				else
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DTextHeight + 2 * GlUtility.GL3DSpacing, VerticalOppositeDir, ptScndCutOff);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptScndCutOff, dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth, HorizontalDirection, ptScndCutOff);
				}
				WriteOpenGLTextDetails(ptScndCutOff, arlstRoughnessSecCutoff);
				ptScndCutOff = null;
			}
			//Write Text Surface Lay User Defined Text
			if (drarinixGenericPMIRoughness.CCEPMI_Roughness_SurfaceLaySymbol == UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_USERDEFINED)
			{
				if (arlstRoughnessSurfLayUser.Length > 0 && arlstRoughnessSurfLayUser[0] != null && arlstRoughnessSurfLayUser[0].Count > 0)
				{
					double[] ptSurfaceLayUser = new double[3];
					if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DTextHeight + GlUtility.GL3DSpacing, VerticalDirection, ptSurfaceLayUser);
						DRARINIX.MathUtil.Vector.FindEndPoint(ptSurfaceLayUser, 2 * GlUtility.GL3DTextWidth + dMaxSurfLayUserWhite, HorizontalOppositeDir, ptSurfaceLayUser);
					}
					else
					{
						DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DSpacing, VerticalOppositeDir, ptSurfaceLayUser);
						DRARINIX.MathUtil.Vector.FindEndPoint(ptSurfaceLayUser, 2 * GlUtility.GL3DTextWidth, HorizontalDirection, ptSurfaceLayUser);
					}
					WriteOpenGLTextDetails(ptSurfaceLayUser, arlstRoughnessSurfLayUser);
					ptSurfaceLayUser = null;
				}
			}
			else
			{
				//Write surfaceLaySymbol
				double[] ptSurfaceLaySymbol = new double[3];
				if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DTextHeight + GlUtility.GL3DSpacing, VerticalDirection, ptSurfaceLaySymbol);
					// When inverted the lay symbol is moved back by two text heights plus the
					// symbol width, so the symbol's own extent is mirrored.
					DRARINIX.MathUtil.Vector.FindEndPoint(ptSurfaceLaySymbol, GlUtility.GL3DTextHeight * 2 + GlUtility.GL3DSymbolWidth, HorizontalOppositeDir, ptSurfaceLaySymbol);
				}
				else
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DSpacing, VerticalOppositeDir, ptSurfaceLaySymbol);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptSurfaceLaySymbol, GlUtility.GL3DTextHeight * 2, HorizontalDirection, ptSurfaceLaySymbol);
				}
				DrawRoughnessSurfaceLaySymbol(ptSurfaceLaySymbol, drarinixGenericPMIRoughness.CCEPMI_Roughness_SurfaceLaySymbol);
			}
			// Roughness text sits on the row nearest the center, in the right column at
			// dUppperWhiteSpace plus four text widths.
			if (arlstRoughnessRoughness.Length > 0 && arlstRoughnessRoughness[0] != null && arlstRoughnessRoughness[0].Count > 0)
			{
				double[] ptCurWtrInterv = new double[3];
				//To Write the Roughness
				if (drarinixGenericPMIRoughness.CCEPMI_IsRoughnessInverted == 1)
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DSpacing + GlUtility.GL3DTextHeight, VerticalDirection, ptCurWtrInterv);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrInterv, dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth + dMaxRetentionWhite, HorizontalOppositeDir, ptCurWtrInterv);
				}
				else
				{
					DRARINIX.MathUtil.Vector.FindEndPoint(CalloutCenter, GlUtility.GL3DSpacing, VerticalOppositeDir, ptCurWtrInterv);
					DRARINIX.MathUtil.Vector.FindEndPoint(ptCurWtrInterv, dUppperWhiteSpace + 4 * GlUtility.GL3DTextWidth, HorizontalDirection, ptCurWtrInterv);
				}
				WriteOpenGLTextDetails(ptCurWtrInterv, arlstRoughnessRoughness);
				ptCurWtrInterv = null;
			}
			// Every wrapper array was allocated above whether or not it had entries, so element
			// zero is non-null here for all nine groups.
			arlstRoughness[0].Clear();
			arlstRoughness[0] = null;
			arlstRoughness = null;
			arlstRoughnessMinLmt[0].Clear();
			arlstRoughnessMinLmt[0] = null;
			arlstRoughnessMinLmt = null;
			arlstRoughnessMachinAlw[0].Clear();
			arlstRoughnessMachinAlw[0] = null;
			arlstRoughnessMachinAlw = null;
			arlstRoughnessTreatment[0].Clear();
			arlstRoughnessTreatment[0] = null;
			arlstRoughnessTreatment = null;
			arlstRoughnessOther[0].Clear();
			arlstRoughnessOther[0] = null;
			arlstRoughnessOther = null;
			arlstRoughnessFistCutoff[0].Clear();
			arlstRoughnessFistCutoff[0] = null;
			arlstRoughnessFistCutoff = null;
			arlstRoughnessSecCutoff[0].Clear();
			arlstRoughnessSecCutoff[0] = null;
			arlstRoughnessSecCutoff = null;
			arlstRoughnessRoughness[0].Clear();
			arlstRoughnessRoughness[0] = null;
			arlstRoughnessRoughness = null;
			arlstRoughnessSurfLayUser[0].Clear();
			arlstRoughnessSurfLayUser[0] = null;
			arlstRoughnessSurfLayUser = null;
		}

		/// <summary>
		/// Draws the surface-lay mark at the given point in the callout color. Lines are used for
		/// the two removal cases, the perpendicular PMI symbol for none-specified, and a single
		/// letter for the circumferential, multidirectional, parallel and radial cases. The switch
		/// has no default, so any other lay value, including user-defined, only sets the color and
		/// draws nothing.
		/// </summary>
		private void DrawRoughnessSurfaceLaySymbol(double[] SurfaceLaySymbol, UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL RoughnessLaySymbol)
		{
			// The four-element color with alpha 1 is passed to DrawPMISymbol, while gl.Color3f
			// sets the current color used by the line draws.
			float[] fCol = new float[4];
			fCol[0] = (float)CalloutColor.Red; fCol[1] = (float)CalloutColor.Green; fCol[2] = (float)CalloutColor.Blue; fCol[3] = 1.0f;
			gl.Color3f(fCol[0], fCol[1], fCol[2]);
			// One-element wrapper for the letter cases, in the shape WriteOpenGLTextDetails
			// expects.
			System.Collections.ArrayList[] arlstSurfaceLayUserText = new System.Collections.ArrayList[1];
			arlstSurfaceLayUserText[0] = new System.Collections.ArrayList();
			switch (RoughnessLaySymbol)
			{
				case UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_REMOVAL_REQUIRED:
					{
						double[] dstartpoint = new double[3];
						double[] dlinestart = new double[3];
						double[] dEndPoint = new double[3];
						double[] dlineend = new double[3];
						// Removal-required draws an X: two diagonals crossing a box
						// GL3DSymbolWidth wide and GL3DSymbolWidth minus GL3DSpacing tall,
						// starting one spacing below the point. Example: width 4 and spacing 1
						// give an X 4 wide and 3 tall.
						Vector.FindEndPoint(SurfaceLaySymbol, GlUtility.GL3DSpacing, VerticalOppositeDir, dstartpoint);
						Vector.FindEndPoint(dstartpoint, GlUtility.GL3DSymbolWidth, HorizontalDirection, dEndPoint);
						Vector.FindEndPoint(dstartpoint, GlUtility.GL3DSymbolWidth - GlUtility.GL3DSpacing, VerticalOppositeDir, dlinestart);
						Vector.FindEndPoint(dEndPoint, GlUtility.GL3DSymbolWidth - GlUtility.GL3DSpacing, VerticalOppositeDir, dlineend);
						GlUtility.DrawLine(dstartpoint, dlineend);
						GlUtility.DrawLine(dEndPoint, dlinestart);
						dstartpoint = null; dlinestart = null; dEndPoint = null; dlineend = null;
						break;
					}
				case UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_REMOVAL_NOT_PERMITTED:
					{
						double[] dstartpt = new double[3];
						double[] dEndpt = new double[3];
						double[] dfstmidpoint = new double[3];
						double[] dlstmidpoint = new double[3];

						Vector.FindEndPoint(SurfaceLaySymbol, GlUtility.GL3DSpacing, VerticalOppositeDir, dstartpt);
						Vector.FindEndPoint(dstartpt, GlUtility.GL3DSymbolWidth, HorizontalDirection, dEndpt);
						Vector.FindEndPoint(dstartpt, GlUtility.GL3DSymbolWidth / 2, VerticalOppositeDir, dfstmidpoint);
						Vector.FindEndPoint(dEndpt, GlUtility.GL3DSymbolWidth / 2, VerticalOppositeDir, dlstmidpoint);
						GlUtility.DrawLine(dstartpt, dEndpt);
						GlUtility.DrawLine(dfstmidpoint, dlstmidpoint);
						dstartpt = null; dEndpt = null; dfstmidpoint = null; dlstmidpoint = null;
						break;
					}
				case UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_NONE_SPECIFIED:
					{
						// The perpendicular symbol is oriented with the plane details and the
						// current text-direction angle.
						DrawPMISymbol(UnifiedInterop.CCESYMBOL.DRARINIX_SYMBOL_PERPENDICULAR, SurfaceLaySymbol, fCol, PlaneDetails, GetAngleofTextDirection());
						break;
					}
				case UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_CIRCUMFERENTIAL:
					{
						// Each letter case writes one single-character ESUSERSTRING and then
						// releases it. The list still holds the reference until the list is
						// cleared at the end of the method.
						ESUSERSTRING CircumfTxtCharctr = new ESUSERSTRING("C", "1");
						arlstSurfaceLayUserText[0].Add(CircumfTxtCharctr);
						WriteOpenGLTextDetails(SurfaceLaySymbol, arlstSurfaceLayUserText);
						CircumfTxtCharctr.Release();
						break;
					}
				case UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_MULTIDIRECTIONAL:
					{
						ESUSERSTRING MultidirctnalTxtCharctr = new ESUSERSTRING("M", "1");
						arlstSurfaceLayUserText[0].Add(MultidirctnalTxtCharctr);
						WriteOpenGLTextDetails(SurfaceLaySymbol, arlstSurfaceLayUserText);
						MultidirctnalTxtCharctr.Release();
						break;
					}
				case UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_PARALLEL:
					{
						ESUSERSTRING ParalelTxtCharctr = new ESUSERSTRING("P", "1");
						arlstSurfaceLayUserText[0].Add(ParalelTxtCharctr);
						WriteOpenGLTextDetails(SurfaceLaySymbol, arlstSurfaceLayUserText);
						ParalelTxtCharctr.Release();
						break;
					}
				case UnifiedInterop.DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL.DRARINIX_RSL_RADIAL:
					{
						ESUSERSTRING NoneTxtCharctr = new ESUSERSTRING("R", "1");
						arlstSurfaceLayUserText[0].Add(NoneTxtCharctr);
						WriteOpenGLTextDetails(SurfaceLaySymbol, arlstSurfaceLayUserText);
						NoneTxtCharctr.Release();
						break;
					}
			}
			// Clears the wrapper list after whichever case ran; it stays empty for the line and
			// symbol cases.
			arlstSurfaceLayUserText[0].Clear();
			arlstSurfaceLayUserText[0] = null;
			arlstSurfaceLayUserText = null;
			fCol = null;
		}

		/// <summary>
		/// Stores the given dimension type in m_esDimensionType and does nothing else.
		/// </summary>
		internal void SetDimensionType(UnifiedInterop.DRARINIX_DIMENSION_TYPE drariNix_DIMENSION_TYPE)
		{
			m_esDimensionType = drariNix_DIMENSION_TYPE;
		}
	}
}
