/*
 * Draws a surface roughness callout in the callout's plane as OpenGL lines and circles, using this
 * struct's colour, plane and text angle. The method first builds a V: two arm tips one symbol
 * length from the start point, at 120° and 60° from the text direction, turned by π when inverted.
 * It then extends a baseline past the right tip and finds a text end point and an inscribed circle
 * centre. Finally, the roughness kind picks which of these segments and circles are drawn. Apart
 * from the GL calls, the method changes no state and returns nothing.
 */
using System;
using DRARINIX.OpenGL;
using DRARINIX.DisplayUtility;
using System.Collections;
using UnifiedInterop;
using Infragistics.Win.UltraWinTree;
namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Structure to hold the callout points
    /// </summary>
    public partial struct CCEPMICallout
    {
        #region Private Method
        /// <summary>
        /// To draw the surface roughness symbol
        /// </summary>
        /// <param name="DRARINIXRoughnessStart"></param>
        /// <param name="drariNix_ROUGHNESS_SYMBOL"></param>
        /// <param name="IsInverted"></param>
        /// <param name="processTextLength"></param>
        /// <param name="_dTextOther"></param>
        private void DrawRoughnessSymbol(double[] DRARINIXRoughnessStart, DRARINIX_ROUGHNESS_SYMBOL drariNix_ROUGHNESS_SYMBOL, int IsInverted,
            double processTextLength, double _dTextOther)
        {

            // RGB comes from CalloutColor with alpha fixed at 1.0. Only the first three entries
            // reach gl.Color3f, but the whole array is passed to each DrawPMISymbolCircularity
            // call.
            float[] InstanceColor = new float[4];
            InstanceColor[0] = (float)this.CalloutColor.Red;
            InstanceColor[1] = (float)this.CalloutColor.Green;
            InstanceColor[2] = (float)this.CalloutColor.Blue;
            InstanceColor[3] = 1.0f;
            double[] CalloutPoints = new double[3];
            double[] CalloutPointsEnd = new double[3];
            double[] BaseLineDrawing = new double[3];
            double[] SymbolPos = new double[3];
            double[] UnitVector = new double[3];
            double[] DrawEndPt = new double[3];
            double[] DatumDirn = new double[3];

            // arrPtList holds points for a circle centred at the baseline end, and arrPtList1
            // holds points for the circle inside the V. Keeping them apart lets a case that draws
            // both circles fill each list on its own.
            ArrayList arrPtList = new ArrayList();
            ArrayList arrPtList1 = new ArrayList();
            // Arm length is 1.5 times GL3DSymbolHeight; for example, a height of 2 gives arms of
            // length 3. Every arm and baseline offset below is a multiple of this value.
            double _SymbolLength = 1.5 * GlUtility.GL3DSymbolHeight;
            double dAngleOfText = 0.0;

            // The text angle is the base for every direction below, so the whole symbol turns with
            // the callout text.
            dAngleOfText = GetAngleofTextDirection();
            double _dDatumDirnAng;
            // Only the value 1 counts as inverted. Any other value, including 0, takes the upright
            // branch.
            if (IsInverted == 1)
            {
                // Adding π to every angle turns each offset by 180°, so the V opens downward in
                // the plane.
                _dDatumDirnAng = Math.PI;
                // The left arm tip is one symbol length from the start at 120° plus the text
                // angle. With text angle 0 and length 3, inverted, this is 300°, an offset of
                // about (1.5, -2.598).
                GlUtility.TransFormPointThroPlane(DRARINIXRoughnessStart, this.PlaneDetails, _SymbolLength * Math.Cos((2 * Math.PI / 3) + dAngleOfText + _dDatumDirnAng),
                                                         _SymbolLength * Math.Sin((2 * Math.PI / 3) + dAngleOfText + _dDatumDirnAng), 0, ref CalloutPoints);
                // The right arm tip is at 60° plus the text angle; inverted with length 3 and text
                // angle 0, that is 240°, about (-1.5, -2.598).
                GlUtility.TransFormPointThroPlane(DRARINIXRoughnessStart, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText + _dDatumDirnAng),
                                                         _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText + _dDatumDirnAng), 0, ref CalloutPointsEnd);
                // This is an exact floating-point test: only _dTextOther equal to zero takes the
                // shorter baseline.
                if (_dTextOther == 0)
                {
                    // The baseline keeps the right arm's direction, so arm and baseline form one
                    // straight stroke from the start. BaseLineDrawing is then both input and ref
                    // output, so each later call adds a further step.
                    GlUtility.TransFormPointThroPlane(CalloutPointsEnd, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText + _dDatumDirnAng),
                                                             _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText + _dDatumDirnAng), 0, ref BaseLineDrawing);
                    // A final GL3DSpacing step is added along the same direction. With length 3
                    // and spacing 0.5, the baseline ends 3.5 beyond the right tip.
                    GlUtility.TransFormPointThroPlane(BaseLineDrawing, this.PlaneDetails, GlUtility.GL3DSpacing * Math.Cos((Math.PI / 3) + dAngleOfText + _dDatumDirnAng),
                                                             GlUtility.GL3DSpacing * Math.Sin((Math.PI / 3) + dAngleOfText + _dDatumDirnAng), 0, ref BaseLineDrawing);
                }
                else
                {
                    // When _dTextOther is nonzero, two symbol-length steps plus spacing are taken.
                    // With length 3 and spacing 0.5, that is 6.5 beyond the right tip instead of
                    // 3.5.
                    GlUtility.TransFormPointThroPlane(CalloutPointsEnd, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText + _dDatumDirnAng),
                                                             _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText + _dDatumDirnAng), 0, ref BaseLineDrawing);
                    GlUtility.TransFormPointThroPlane(BaseLineDrawing, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText + _dDatumDirnAng),
                                                             _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText + _dDatumDirnAng), 0, ref BaseLineDrawing);
                    GlUtility.TransFormPointThroPlane(BaseLineDrawing, this.PlaneDetails, GlUtility.GL3DSpacing * Math.Cos((Math.PI / 3) + dAngleOfText + _dDatumDirnAng),
                                                             GlUtility.GL3DSpacing * Math.Sin((Math.PI / 3) + dAngleOfText + _dDatumDirnAng), 0, ref BaseLineDrawing);
                }
            }
            else
            {
                // No rotation is applied here, so these angles are the inverted branch's angles
                // minus π. With length 3 and text angle 0, the left tip is at (-1.5, 2.598) and
                // the right tip at (1.5, 2.598).
                _dDatumDirnAng = 0.0;
                GlUtility.TransFormPointThroPlane(DRARINIXRoughnessStart, this.PlaneDetails, _SymbolLength * Math.Cos((2 * Math.PI / 3) + dAngleOfText),
                                                     _SymbolLength * Math.Sin((2 * Math.PI / 3) + dAngleOfText), 0, ref CalloutPoints);
                GlUtility.TransFormPointThroPlane(DRARINIXRoughnessStart, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText),
                                                     _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText), 0, ref CalloutPointsEnd);
                if (_dTextOther == 0)
                {
                    // This is the same one-length-plus-spacing extension as in the inverted
                    // branch, continuing the right arm's direction.
                    GlUtility.TransFormPointThroPlane(CalloutPointsEnd, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText),
                                                             _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText), 0, ref BaseLineDrawing);
                    GlUtility.TransFormPointThroPlane(BaseLineDrawing, this.PlaneDetails, GlUtility.GL3DSpacing * Math.Cos((Math.PI / 3) + dAngleOfText),
                                                             GlUtility.GL3DSpacing * Math.Sin((Math.PI / 3) + dAngleOfText), 0, ref BaseLineDrawing);
                }
                else
                {
                    // This is the same two-lengths-plus-spacing extension used when _dTextOther is
                    // nonzero.
                    GlUtility.TransFormPointThroPlane(CalloutPointsEnd, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText),
                                                             _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText), 0, ref BaseLineDrawing);
                    GlUtility.TransFormPointThroPlane(BaseLineDrawing, this.PlaneDetails, _SymbolLength * Math.Cos((Math.PI / 3) + dAngleOfText),
                                                             _SymbolLength * Math.Sin((Math.PI / 3) + dAngleOfText), 0, ref BaseLineDrawing);
                    GlUtility.TransFormPointThroPlane(BaseLineDrawing, this.PlaneDetails, GlUtility.GL3DSpacing * Math.Cos((Math.PI / 3) + dAngleOfText),
                                                             GlUtility.GL3DSpacing * Math.Sin((Math.PI / 3) + dAngleOfText), 0, ref BaseLineDrawing);
                }


            }

            // UnitVector points from the left tip to the right tip. It is +x for the upright
            // example with text angle 0, and -x when inverted, so the text line flips with the
            // symbol.
            MathUtil.Vector.FindUnitVector(CalloutPoints, CalloutPointsEnd, UnitVector);
            // DrawEndPt is found from the baseline end over processTextLength along UnitVector. It
            // is only used by the cases that draw the line under the text.
            MathUtil.Vector.FindEndPoint(BaseLineDrawing, processTextLength, UnitVector, DrawEndPt);

            double[] ReverseUnitVector = new double[3];
            ReverseUnitVector[0] = UnitVector[0] * -1;
            ReverseUnitVector[1] = UnitVector[1] * -1;
            ReverseUnitVector[2] = UnitVector[2] * -1;
            // Both tips lie one symbol length from the start and 60° apart, so this distance
            // equals _SymbolLength. Stepping half of it back from the right tip gives SymbolPos,
            // the midpoint of the bar joining the tips.
            double distance = MathUtil.Vector.Distance(CalloutPoints, CalloutPointsEnd);
            if (IsInverted == 1)
            {

                MathUtil.Vector.FindEndPoint(CalloutPointsEnd, distance / 2, ReverseUnitVector, SymbolPos);
            }
            else
            {
                MathUtil.Vector.FindEndPoint(CalloutPointsEnd, distance / 2, ReverseUnitVector, SymbolPos);
            }
            ReverseUnitVector = null;
            // The distance from the bar midpoint to the start is the height of the equilateral
            // triangle, about 0.866 times the arm length. For length 3 this is about 2.598.
            distance = MathUtil.Vector.Distance(SymbolPos, DRARINIXRoughnessStart);
            MathUtil.Vector.FindUnitVector(SymbolPos, DRARINIXRoughnessStart, DatumDirn);

            // A radius of one third of the height, with the centre moved one third of the height
            // toward the vertex, gives the circle inscribed in the triangle. For length 3, the
            // radius is about 0.866, and the circle touches the bar at its midpoint.
            double _symbolRadius = distance / 3;
            // SymbolPos is both input and output here, so the midpoint is replaced by the
            // inscribed circle's centre.
            MathUtil.Vector.FindEndPoint(SymbolPos, distance / 3, DatumDirn, SymbolPos);

            // The colour is set once before the switch, so every line drawn below uses the callout
            // colour. Any enum value without a case draws nothing.
            gl.Color3f(InstanceColor[0], InstanceColor[1], InstanceColor[2]);
            switch (drariNix_ROUGHNESS_SYMBOL)
            {
                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTL:
                    {
                        // Every case starts with the same three strokes: left tip to start, start
                        // to right tip, and right tip to baseline end.
                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                    }
                    break;
                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTL_U:
                    {
                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        // The extra segment runs from the baseline end to DrawEndPt, the line that
                        // spans processTextLength.
                        GlUtility.DrawLine(BaseLineDrawing, DrawEndPt);
                    }
                    break;
                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTL_C:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        GlUtility.DrawLine(BaseLineDrawing, DrawEndPt);
                        // This draws a circle of radius a quarter of the arm length centred at the
                        // baseline end; for length 3 the radius is 0.75. The points are filled
                        // into arrPtList by ComputCircularPointList.
                        ComputCircularPointList(BaseLineDrawing, _SymbolLength / 4, PlaneDetails, dAngleOfText, ref arrPtList);
                        GlUtility.DrawPMISymbolCircularity(BaseLineDrawing, InstanceColor, arrPtList);
                    }
                    break;
                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTL_BC:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        // This case uses a larger circle, half the arm length, at the baseline end
                        // and draws no text line.
                        ComputCircularPointList(BaseLineDrawing, _SymbolLength / 2, PlaneDetails, dAngleOfText, ref arrPtList);
                        GlUtility.DrawPMISymbolCircularity(BaseLineDrawing, InstanceColor, arrPtList);

                    }
                    break;
                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLab:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        // Joining the two tips closes the V into a triangle. Only the MTLab,
                        // MTLabU, MTLabC and MTLabC_Only cases draw this bar.
                        GlUtility.DrawLine(CalloutPoints, CalloutPointsEnd);

                    }
                    break;

                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLabU:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        GlUtility.DrawLine(CalloutPoints, CalloutPointsEnd);
                        GlUtility.DrawLine(BaseLineDrawing, DrawEndPt);
                    }
                    break;

                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLabC:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        GlUtility.DrawLine(CalloutPoints, CalloutPointsEnd);
                        GlUtility.DrawLine(BaseLineDrawing, DrawEndPt);
                        // MTLabC is the closed triangle plus the text line plus the small
                        // baseline-end circle.
                        ComputCircularPointList(BaseLineDrawing, _SymbolLength / 4, PlaneDetails, dAngleOfText, ref arrPtList);
                        GlUtility.DrawPMISymbolCircularity(BaseLineDrawing, InstanceColor, arrPtList);

                    }
                    break;

                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLabC_Only:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        GlUtility.DrawLine(CalloutPoints, CalloutPointsEnd);
                        // MTLabC_Only is the same as MTLabC without the text line.
                        ComputCircularPointList(BaseLineDrawing, _SymbolLength / 4, PlaneDetails, dAngleOfText, ref arrPtList);
                        GlUtility.DrawPMISymbolCircularity(BaseLineDrawing, InstanceColor, arrPtList);

                    }
                    break;

                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLab_BC:
                    {
                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        // The inscribed circle uses SymbolPos and _symbolRadius from the triangle
                        // geometry, not the baseline end, and fills arrPtList1.
                        ComputCircularPointList(SymbolPos, _symbolRadius, PlaneDetails, dAngleOfText, ref arrPtList1);
                        GlUtility.DrawPMISymbolCircularity(SymbolPos, InstanceColor, arrPtList1);
                    }
                    break;

                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLab_U_BC:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        GlUtility.DrawLine(BaseLineDrawing, DrawEndPt);
                        // This draws the inscribed circle together with the text line; the
                        // triangle's bar is not drawn.
                        ComputCircularPointList(SymbolPos, _symbolRadius, PlaneDetails, dAngleOfText, ref arrPtList1);
                        GlUtility.DrawPMISymbolCircularity(SymbolPos, InstanceColor, arrPtList1);
                    }
                    break;

                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLab_C_BC:
                    {

                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        GlUtility.DrawLine(BaseLineDrawing, DrawEndPt);
                        // This case draws both circles, the small one at the baseline end and the
                        // inscribed one, each from its own list.
                        ComputCircularPointList(BaseLineDrawing, _SymbolLength / 4, PlaneDetails, dAngleOfText, ref arrPtList);
                        GlUtility.DrawPMISymbolCircularity(BaseLineDrawing, InstanceColor, arrPtList);
                        ComputCircularPointList(SymbolPos, _symbolRadius, PlaneDetails, dAngleOfText, ref arrPtList1);
                        GlUtility.DrawPMISymbolCircularity(SymbolPos, InstanceColor, arrPtList1);
                    }
                    break;

                case DRARINIX_ROUGHNESS_SYMBOL.DRARINIX_ROUGHNESS_SYMBOL_MTLab_BCC_BC:
                    {
                        GlUtility.DrawLine(CalloutPoints, DRARINIXRoughnessStart);
                        GlUtility.DrawLine(DRARINIXRoughnessStart, CalloutPointsEnd);
                        GlUtility.DrawLine(CalloutPointsEnd, BaseLineDrawing);
                        // This is the same pair of circles as MTLab_C_BC but without the text
                        // line.
                        ComputCircularPointList(BaseLineDrawing, _SymbolLength / 4, PlaneDetails, dAngleOfText, ref arrPtList);
                        GlUtility.DrawPMISymbolCircularity(BaseLineDrawing, InstanceColor, arrPtList);
                        ComputCircularPointList(SymbolPos, _symbolRadius, PlaneDetails, dAngleOfText, ref arrPtList1);
                        GlUtility.DrawPMISymbolCircularity(SymbolPos, InstanceColor, arrPtList1);
                    }
                    break;

            }

            // The point arrays are dropped and both lists are cleared before returning. Nothing
            // computed here is kept after the call.
            CalloutPoints = null;
            CalloutPointsEnd = null;
            BaseLineDrawing = null;
            DrawEndPt = null;
            UnitVector = null;
            SymbolPos = null;
            DatumDirn = null;

            if (arrPtList != null)
            {
                arrPtList.Clear();
                arrPtList = null;
            }
            if (arrPtList1 != null)
            {
                arrPtList1.Clear();
                arrPtList1 = null;
            }
            return;
            
        }
        #endregion
    }


}
