/*
 * Adds section clipping, section-plane drawing, a magnifier panel and OpenGL selection-mode
 * picking to the display control. The section state is the shared list m_ClipInfoFromTool, and
 * only its element 0 is read as the active ClipPlane. UpdateSectionviewData replaces that element
 * and redraws. Do_Clipping then loads clip plane 0 and can paint a stencil-masked cap, and
 * DrawClipPlane, DrawClipPlaneArrowDirs and DisplaySecInfor draw the plane's outline, axis arrows
 * and label. For picking, GetPickedIDs calls OpenGlEntitySelect, which renders in GL_SELECT into
 * m_SelBuff and parses the hit records. It then maps each hit to a tree node and hands the hit to
 * that node or to AddOtherPickedData.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Web.UI;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.DisplayUtility;
using DRARINIX.OpenGL;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor;

namespace DRARINIX.DisplayComponent
{
    public partial class OpenGlDisplayControl : DisplayControlBase
    {
        #region Funtions

        #region Public Functions

        /// <summary>
        /// Clipping the model with specified clip plane
        /// </summary>
        public void Do_Clipping()
        {
            // With no section set, the method returns before any GL call, so clip plane 0 and
            // culling keep whatever state earlier drawing left them in.
            if (m_ClipInfoFromTool.Count == 0)
                return;
            // Only element 0 is read; UpdateSectionviewData clears the list before it stores a
            // plane, so it leaves at most one there.
            ClipPlane planeInfo = (ClipPlane)(m_ClipInfoFromTool[0]);
            // The plane coefficients are loaded while clip plane 0 is disabled, and the plane
            // stays off through the cap passes below; it is enabled again only at the end of the
            // method. glClipPlane transforms the equation by the current modelview matrix, so the
            // plane follows the model transform active at this call.
            gl.Disable(gl.GL_CLIP_PLANE0);
            gl.ClipPlane(gl.GL_CLIP_PLANE0, planeInfo.m_Coefficent);
            // The cap works by counting with the stencil buffer. Front faces of FACE_SEC_CAP that
            // pass the depth test against the cap add 1, and back faces that pass take 1 away. The
            // cap is then painted only where the count is exactly 1. For example, a pixel where
            // only the front face passes ends at 1 and gets the cap, while a pixel where both
            // faces pass goes 1 then 0 and does not.
            if (planeInfo.m_bNeedSecCap == true)
            {
                // Culling is off so the cap quad is rasterized whatever its winding is toward the
                // viewer.
                gl.Disable(gl.GL_CULL_FACE);
                //make it stencil only so we have something to work with 
                gl.Clear(gl.GL_STENCIL_BUFFER_BIT);
                // Polygon offset fill stays off for all cap passes and is switched on again only
                // after the visible cap is drawn.
                gl.Disable(gl.GL_POLYGON_OFFSET_FILL);
                // With colour writes masked, the first cap draw changes only depth. Stencil
                // testing is not yet enabled, so this draw does not touch the stencil counts.
                gl.ColorMask(false, false, false, false);
                //render our cap polygon to set up stencil information 
                drawCapPlane();
                //Disable writing to the depth buffer so our next render only marks stencil areas and doesn't mess with our depth information 
                gl.DepthMask(false);
                //Enable stencil testing which will ONLY draw pixels where the stencil buffer is set.
                //This is what will allow us to make the scene FULL of holes - only where the cap is will our complex model be drawn. 
                gl.Enable(gl.GL_STENCIL_TEST);
                // GL_ALWAYS lets every fragment through the stencil test, so the count depends
                // only on the StencilOp chosen for each pass.
                gl.StencilFunc(gl.GL_ALWAYS, 1, 1);
                // The third argument is the depth-pass action, so only fragments that pass the
                // depth test against the cap's depth increment. GL_INCR saturates instead of
                // wrapping.
                gl.StencilOp(gl.GL_KEEP, gl.GL_KEEP, gl.GL_INCR);
                // Culling back faces leaves only the front faces of the display list for the
                // incrementing pass.
                gl.CullFace(gl.GL_BACK);
                gl.Enable(gl.GL_CULL_FACE);
                gl.CallList(FACE_SEC_CAP);

                // The second pass draws only back faces and decrements on depth pass. GL_DECR
                // stops at 0, so the count never goes below zero.
                gl.StencilOp(gl.GL_KEEP, gl.GL_KEEP, gl.GL_DECR);
                gl.CullFace(gl.GL_FRONT);
                gl.CallList(FACE_SEC_CAP);
                gl.Disable(gl.GL_CULL_FACE);

                // Depth writes come back on and the cap's depth from the first pass is cleared.
                // The visible cap below therefore writes fresh depth that later drawing is tested
                // against.
                gl.DepthMask(true);
                gl.Clear(gl.GL_DEPTH_BUFFER_BIT);
                gl.ColorMask(true, true, true, true);

                //only pixels where stencil buffer = 1, our cap will be drawn 
                gl.StencilFunc(gl.GL_EQUAL, 1, 1);
                // The plane colour is stored as doubles and narrowed to float; only RGB is used,
                // so the cap is opaque.
                gl.Color3f((float)planeInfo.m_PlaneColorRGB[0], (float)planeInfo.m_PlaneColorRGB[1], (float)planeInfo.m_PlaneColorRGB[2]);
				// Lighting is off around the cap draw, so the cap gets one flat colour and no
				// shading.
				DisplayUtility.GlUtility.LightsOFF();
                drawCapPlane();
                DisplayUtility.GlUtility.LightsON();
                // Leaving the cap path with back-face culling on, polygon offset fill on and
                // stencil testing off restores the state the cap passes changed.
                gl.CullFace(gl.GL_BACK);
                gl.Enable(gl.GL_CULL_FACE);
                gl.Enable(gl.GL_POLYGON_OFFSET_FILL);
                gl.Disable(gl.GL_STENCIL_TEST);
            }

            // Both paths end with clip plane 0 enabled, so everything drawn after this call is cut
            // by the plane.
            gl.Enable(gl.GL_CLIP_PLANE0);

            // Without a cap, culling is switched off so back faces exposed by the cut are still
            // rasterized.
            if (planeInfo.m_bNeedSecCap == false)
            {
                gl.Disable(gl.GL_CULL_FACE);
            }
        }

        /// <summary>
        /// Draw the section plane using OpenGl calls
        /// </summary>
        public void DrawClipPlane()
        {
            // A plane must already be set: element 0 is read below without a Count check, and an
            // empty ArrayList throws on that index. The current line width is saved here and
            // restored after the outline is drawn.
            float[] currentWidth = new float[1];
            gl.GetFloatv(gl.GL_LINE_WIDTH, currentWidth);
            
            //draw the whole clipping plane
            ClipPlane ClipInfo = (ClipPlane)(m_ClipInfoFromTool[0]);
            DisplayUtility.GlUtility.LightsOFF();
            // The outline uses the m_ClipPlan* corners, which are separate from the
            // m_TopLeft-style corners drawDrawCapPlane fills.
            gl.Color4f(1f, 0.67f, 0.02f, 1f);
            gl.LineWidth(1.5f);
            // The rectangle is drawn as four two-vertex strips: TL-BL, BL-BR, BR-TR and TL-TR.
            gl.Begin(gl.GL_LINE_STRIP);
            gl.Vertex3d(ClipInfo.m_ClipPlanTopLeft[0], ClipInfo.m_ClipPlanTopLeft[1], ClipInfo.m_ClipPlanTopLeft[2]);
            gl.Vertex3d(ClipInfo.m_ClipPlanBottomLeft[0], ClipInfo.m_ClipPlanBottomLeft[1],ClipInfo.m_ClipPlanBottomLeft[2]);
            gl.End();

            gl.Begin(gl.GL_LINE_STRIP);
            gl.Vertex3d(ClipInfo.m_ClipPlanBottomLeft[0], ClipInfo.m_ClipPlanBottomLeft[1],ClipInfo.m_ClipPlanBottomLeft[2]);
            gl.Vertex3d(ClipInfo.m_ClipPlanBottomRight[0], ClipInfo.m_ClipPlanBottomRight[1],ClipInfo.m_ClipPlanBottomRight[2]);
            gl.End();

            gl.Begin(gl.GL_LINE_STRIP);
            gl.Vertex3d(ClipInfo.m_ClipPlanBottomRight[0], ClipInfo.m_ClipPlanBottomRight[1], ClipInfo.m_ClipPlanBottomRight[2]);
            gl.Vertex3d(ClipInfo.m_ClipPlanTopRight[0], ClipInfo.m_ClipPlanTopRight[1], ClipInfo.m_ClipPlanTopRight[2]);
            gl.End();

            gl.Begin(gl.GL_LINE_STRIP);
            gl.Vertex3d(ClipInfo.m_ClipPlanTopLeft[0], ClipInfo.m_ClipPlanTopLeft[1], ClipInfo.m_ClipPlanTopLeft[2]);
            gl.Vertex3d(ClipInfo.m_ClipPlanTopRight[0], ClipInfo.m_ClipPlanTopRight[1], ClipInfo.m_ClipPlanTopRight[2]);
            gl.End();

            // The same orange at alpha 0.15 fills the plane as a translucent polygon.
            gl.Color4f(1f, 0.67f, 0.02f, 0.15f);
            gl.Enable(gl.GL_BLEND);
            // The depth function is set to GL_GREATER here and is not set back in this method.
            // Drawing that follows keeps using it unless other code resets it.
            gl.DepthFunc(gl.GL_GREATER);
            // This is standard source-over blending, so the fill tints rather than hides what lies
            // behind it.
            gl.BlendFunc(gl.GL_SRC_ALPHA, gl.GL_ONE_MINUS_SRC_ALPHA);
            gl.Disable(gl.GL_CULL_FACE);
            gl.Begin(gl.GL_POLYGON);

            gl.Vertex3d(ClipInfo.m_ClipPlanTopLeft[0], ClipInfo.m_ClipPlanTopLeft[1], ClipInfo.m_ClipPlanTopLeft[2]);
            gl.Vertex3d(ClipInfo.m_ClipPlanBottomLeft[0], ClipInfo.m_ClipPlanBottomLeft[1], ClipInfo.m_ClipPlanBottomLeft[2]);
            gl.Vertex3d(ClipInfo.m_ClipPlanBottomRight[0], ClipInfo.m_ClipPlanBottomRight[1], ClipInfo.m_ClipPlanBottomRight[2]);
            gl.Vertex3d(ClipInfo.m_ClipPlanTopRight[0], ClipInfo.m_ClipPlanTopRight[1], ClipInfo.m_ClipPlanTopRight[2]);
            gl.End();
            gl.Disable(gl.GL_BLEND);
            DisplayUtility.GlUtility.LightsON();
            // Restores the width saved on entry so later line drawing is unaffected.
            gl.LineWidth(currentWidth[0]);
            currentWidth = null;
            //draw the horizontal and vertical mid line
            DisplayUtility.GlUtility.GlSettingsON();  
            DisplayUtility.GlUtility.DrawDottedLine(ClipInfo.m_ClipPlaneTopMiddle.coord, ClipInfo.m_ClipPlaneBottomMiddle.coord, new double[4] { 1, 0.67, 0.02, 0.75 });
            DisplayUtility.GlUtility.DrawDottedLine(ClipInfo.m_ClipPlaneLeftMiddle.coord, ClipInfo.m_ClipPlaneRightMiddle.coord, new double[4] { 1, 0.67, 0.02, 0.75 }); 
            DrawClipPlaneArrowDirs();
            DisplayUtility.GlUtility.GLSettingsOFF(); 
        }

        private void DrawClipPlaneArrowDirs()
        {
            // Unlike DrawClipPlane, this method returns quietly when no plane is set.
            if (m_ClipInfoFromTool.Count < 1)
                return;
            ClipPlane ClipInfo = (ClipPlane)(m_ClipInfoFromTool[0]);

            // TopDir points from the bottom midpoint to the top midpoint. If the two points
            // coincide, the vector is zero and the method returns before Normalize runs.
            EsVector TopDir = ClipInfo.m_ClipPlaneTopMiddle - ClipInfo.m_ClipPlaneBottomMiddle;
            if (TopDir.IsZeroVector())
                return;
            TopDir.Normalize();

            EsVector BotDir = TopDir.GetReversedVector();
            if (BotDir.IsZeroVector())
                return;

            // RightDir is normalized without a zero check, unlike TopDir.
            EsVector RightDir = ClipInfo.m_ClipPlaneRightMiddle - ClipInfo.m_ClipPlaneLeftMiddle; RightDir.Normalize();
            EsVector LeftDir = RightDir.GetReversedVector();

            // The current 3D text width is saved so it can be restored with SetGlTextSize at the
            // end, even if the plane's own text size was applied.
            double OriginalAnnotationFontSize = 0;
            OriginalAnnotationFontSize = DisplayUtility.GlUtility.GL3DTextWidth;

            // A text size of zero or less keeps the current size.
            if (ClipInfo.m_TextSize > 0)
                DisplayUtility.GlUtility.SetGlTextSize(ClipInfo.m_TextSize);

            // If clip plane 0 is on, it is switched off so the plane cuts neither the arrows nor
            // their labels. The flag re-enables it after drawing, so a plane that was off stays
            // off.
            bool isLight0Enabled = gl.IsEnabled(gl.GL_CLIP_PLANE0);
            bool isEnabled = false;
            if (isLight0Enabled)
            {
                isEnabled = true;
                gl.Disable(gl.GL_CLIP_PLANE0);
            }
            // The X/Y defaults in red/green hold unless GetDirectionText overwrites them. Because
            // the arrays are not null, it edits their elements in place.
            string Dir1Text = "X",Dir2Text = "Y";
            float[] Dir1Color = { 1f, 0f, 0f, 1f }, Dir2Color = { 0f, 1f, 0f, 1f };
            GetDirectionText(ref Dir1Text, ref Dir2Text, ref Dir1Color, ref Dir2Color); //Default to X-Y Plane

            // The label for the vertical midline depends on whether it runs along the plane's X
            // direction. For a ZX plane, a parallel midline gets a blue "Z", and any other midline
            // gets a red "X".
            if (MathUtility.IsParallel(BotDir , ClipInfo.m_ClipPlaneXDir))
            {
                DrawSectionPlaneTextArrows(ClipInfo.m_ClipPlaneBottomMiddle, ClipInfo.m_ClipPlaneTopMiddle, BotDir, TopDir, Dir1Text, Dir1Color );
            }
            else
            {
                DrawSectionPlaneTextArrows(ClipInfo.m_ClipPlaneBottomMiddle, ClipInfo.m_ClipPlaneTopMiddle, BotDir, TopDir, Dir2Text, Dir2Color); 
            }
            // The horizontal midline is labelled by the same test, so normally one midline gets
            // Dir1 and the other gets Dir2.
            if (MathUtility.IsParallel(RightDir , ClipInfo.m_ClipPlaneXDir))
            {
                DrawSectionPlaneTextArrows(ClipInfo.m_ClipPlaneLeftMiddle, ClipInfo.m_ClipPlaneRightMiddle, LeftDir, RightDir, Dir1Text,Dir1Color );
            }
            else
            {
                DrawSectionPlaneTextArrows(ClipInfo.m_ClipPlaneLeftMiddle, ClipInfo.m_ClipPlaneRightMiddle, LeftDir, RightDir, Dir2Text, Dir2Color );
            }

            if (isEnabled)
            {
                gl.Enable(gl.GL_CLIP_PLANE0);
            }
            DisplayUtility.GlUtility.SetGlTextSize(OriginalAnnotationFontSize);
            
            Dir1Color = null;
            Dir2Color = null;
        }

        /// <summary>
        /// Two arrows are drawn at secPt1 and secPt2 along dDir1 and dDir2. Each gets the same text
        /// label, placed 55 units along its direction from its base point.
        /// </summary>
        private void DrawSectionPlaneTextArrows(EsPoint secPt1,EsPoint secPt2,EsVector dDir1,EsVector dDir2,string sArrowTxt,float[] color)
        {
            double[] arrowPt1 = new double[3];
            double[] vUp = new double[3];
            double[] axis1 = new double[3];
            double[] axis2 = new double[3];
            double[] pMatrix = new double[16];
            // The view up vector and screen axes are read once and used for both labels, so both
            // texts share one orientation toward the viewer.
            DisplayUtility.GlUtility.GetCurrentTransformation(ref vUp, ref axis1, ref axis2);
            // The arrow is 25 units long. The label point is computed at 55 units from the same
            // base, beyond the arrow tip.
            DisplayUtility.GlUtility.DrawArrow(secPt1.coord, dDir1.coord, true, 25, color);
            DisplayUtility.GlUtility.ComputeLineEnd(secPt1.coord, dDir1.coord, 55, arrowPt1);
            DisplayUtility.GlUtility.Set3DTextTransfMatrix(arrowPt1, vUp, axis1, axis2, ref pMatrix);
            DisplayUtility.GlUtility.Draw3DAnnotationNotes(arrowPt1, color, sArrowTxt, pMatrix, vUp);
            
            // A fresh array receives the second label point, because ComputeLineEnd writes its
            // result into the array it is given.
            arrowPt1 = null;
            arrowPt1 = new double[3];
            
            DisplayUtility.GlUtility.DrawArrow(secPt2.coord, dDir2.coord, true, 25, color);
            DisplayUtility.GlUtility.ComputeLineEnd(secPt2.coord, dDir2.coord, 55, arrowPt1);
            DisplayUtility.GlUtility.Set3DTextTransfMatrix(arrowPt1, vUp, axis1, axis2, ref pMatrix);
            DisplayUtility.GlUtility.Draw3DAnnotationNotes(arrowPt1, color, sArrowTxt, pMatrix, vUp);

            arrowPt1 = null;
            vUp = null;
            axis1 = null;
            axis2 = null;
            pMatrix = null;
        }

        /// <summary>
        /// Null colour arrays are replaced with new red and green arrays; non-null ones are changed
        /// element by element, so the caller's arrays change too. XY sets only the texts and leaves
        /// the colours as passed, and NORMAL does the same with "I" and "J". Any other plane type,
        /// or an empty list, leaves all four arguments unchanged.
        /// </summary>
        private void GetDirectionText(ref string Dir1Text, ref string Dir2Text, ref float[] color1, ref float[] color2)
        {
            if (color1 == null)
                color1 = new float[4] { 1f, 0f, 0f, 1f };
            if (color2 == null)
                color2 = new float[4] { 0f, 1f, 0f, 1f };

            if (m_ClipInfoFromTool.Count > 0)
            {
                ClipPlane planeInfo = (ClipPlane)(m_ClipInfoFromTool[0]);
                switch (planeInfo.m_PlaneType)
                {
                    case ClipPlane.PlaneType.XY: Dir1Text = "X"; Dir2Text = "Y"; break;
                    // In a ZX plane the first axis is Z in blue and the second is X in red.
                    case ClipPlane.PlaneType.ZX:
                        Dir1Text = "Z"; color1[0] = 0; color1[1] = 0; color1[2] = 1; color1[3] = 1;
                        Dir2Text = "X"; color2[0] = 1; color2[1] = 0; color2[2] = 0; color2[3] = 1;
                        break;
                    // In a YZ plane the first axis is Y in green and the second is Z in blue.
                    case ClipPlane.PlaneType.YZ:
                        Dir1Text = "Y"; Dir2Text = "Z";
                        color1[0] = 0; color1[1] = 1; color1[2] = 0; color1[3] = 1;
                        color2[0] = 0; color2[1] = 0; color2[2] = 1; color2[3] = 1;
                        break;
                    case ClipPlane.PlaneType.NORMAL: Dir1Text = "I";Dir2Text = "J";break;
                }
            }
        }


        /// <summary>
        /// Draws the cap plane.
        /// </summary>
        private void drawCapPlane()
        {
            // The cap quad uses the m_TopLeft to m_TopRight corners, cast to float. With no plane
            // set, nothing is drawn, and each stencil pass in Do_Clipping then counts against no
            // cap.
            if (m_ClipInfoFromTool.Count > 0)
            {
                ClipPlane planeInfo = (ClipPlane)(m_ClipInfoFromTool[0]);
                gl.Begin(gl.GL_QUADS);
                gl.Vertex3f((float)planeInfo.m_TopLeft[0], (float)planeInfo.m_TopLeft[1], (float)planeInfo.m_TopLeft[2]);
                gl.Vertex3f((float)planeInfo.m_BottomLeft[0], (float)planeInfo.m_BottomLeft[1], (float)planeInfo.m_BottomLeft[2]);
                gl.Vertex3f((float)planeInfo.m_BottomRight[0], (float)planeInfo.m_BottomRight[1], (float)planeInfo.m_BottomRight[2]);
                gl.Vertex3f((float)planeInfo.m_TopRight[0], (float)planeInfo.m_TopRight[1], (float)planeInfo.m_TopRight[2]);
                gl.End();
            }
        }
        /// <summary>
        /// Passing null clears the section, so Do_Clipping and the arrow drawing then return
        /// without effect. Any other value replaces the current plane. The display is redrawn in
        /// both cases.
        /// </summary>
        public void UpdateSectionviewData(ClipPlane ClipInfo)
        {
            m_ClipInfoFromTool.Clear();
            if (ClipInfo != null)
                m_ClipInfoFromTool.Add(ClipInfo);
            this.RefreshDisplay();
            return;
        }
        /// <summary>
        /// Returns the model-space corner of the plane outline with the largest screen X. The
        /// Hashtable is keyed on each corner's projected X. Ties keep the corner added first
        /// (top-left, then top-right, bottom-left, bottom-right), and the ContainsKey checks
        /// prevent the duplicate-key exception that Add would throw. For example, screen X values
        /// TL=100, TR=400, BL=120, BR=380 sort to [100,120,380,400], so the top-right corner is
        /// written to PropDispLoc.
        /// </summary>
        private void FindSecInfoDisplayLoc(ClipPlane ClipInfo, double[] PropDispLoc)
        {
            double[] TopLeftScrnPoint = new double[3]; double[] BtmLeftScrnPoint = new double[3]; double[] TopRightScrnPoint = new double[3]; double[] BtmRightScrnPoint = new double[3];
            Hashtable ScrnDipPt = new Hashtable();
            DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(ClipInfo.m_ClipPlanTopLeft, TopLeftScrnPoint);
            DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(ClipInfo.m_ClipPlanTopRight, TopRightScrnPoint);
            DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(ClipInfo.m_ClipPlanBottomLeft, BtmLeftScrnPoint);
            DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(ClipInfo.m_ClipPlanBottomRight, BtmRightScrnPoint);

            EsPoint TopLeftScr = new EsPoint(0, 0, 0); TopLeftScr.X = ClipInfo.m_ClipPlanTopLeft[0]; TopLeftScr.Y = ClipInfo.m_ClipPlanTopLeft[1]; TopLeftScr.Z = ClipInfo.m_ClipPlanTopLeft[2];
            ScrnDipPt.Add(TopLeftScrnPoint[0], TopLeftScr);
            EsPoint TopRightScr = new EsPoint(0, 0, 0); TopRightScr.X = ClipInfo.m_ClipPlanTopRight[0]; TopRightScr.Y = ClipInfo.m_ClipPlanTopRight[1]; TopRightScr.Z = ClipInfo.m_ClipPlanTopRight[2];
            if (!ScrnDipPt.ContainsKey(TopRightScrnPoint[0]))
                ScrnDipPt.Add(TopRightScrnPoint[0], TopRightScr);
            EsPoint BtmLeftScr = new EsPoint(0, 0, 0); BtmLeftScr.X = ClipInfo.m_ClipPlanBottomLeft[0]; BtmLeftScr.Y = ClipInfo.m_ClipPlanBottomLeft[1]; BtmLeftScr.Z = ClipInfo.m_ClipPlanBottomLeft[2];
            if (!ScrnDipPt.ContainsKey(BtmLeftScrnPoint[0]))
                ScrnDipPt.Add(BtmLeftScrnPoint[0], BtmLeftScr);
            EsPoint BtmRightScr = new EsPoint(0, 0, 0); BtmRightScr.X = ClipInfo.m_ClipPlanBottomRight[0]; BtmRightScr.Y = ClipInfo.m_ClipPlanBottomRight[1]; BtmRightScr.Z = ClipInfo.m_ClipPlanBottomRight[2];
            if (!ScrnDipPt.ContainsKey(BtmRightScrnPoint[0]))
                ScrnDipPt.Add(BtmRightScrnPoint[0], BtmRightScr);
            // After Array.Sort the largest X is at index 3. Tied corners give the same key, so the
            // lookup still finds the corner that was kept.
            double[] sortDispPoints = { BtmRightScrnPoint[0], BtmLeftScrnPoint[0], TopRightScrnPoint[0], TopLeftScrnPoint[0] };
            Array.Sort(sortDispPoints);
            EsPoint DispPt = (EsPoint)ScrnDipPt[sortDispPoints[3]];
            PropDispLoc[0] = DispPt.X; PropDispLoc[1] = DispPt.Y; PropDispLoc[2] = DispPt.Z;
            ScrnDipPt.Clear();

            TopLeftScrnPoint = null; BtmLeftScrnPoint = null; TopRightScrnPoint = null; BtmRightScrnPoint = null;
        }

        /// <summary>
        /// The corner chosen by FindSecInfoDisplayLoc is projected to the screen, moved by half the
        /// text height in screen Y, and projected back to GL space before the blue text box is
        /// drawn. For a text 20 pixels high, the screen Y is reduced by 10.
        /// </summary>
        protected void DisplaySecInfor(ClipPlane ClipInfo, string m_SecInfo)
        {
            double[] ScreenPt = new double[3];
            double[] ScrnTxtPnt = new double[3];
            double[] PropDispLoc = new double[3];
            SizeF AnnTxtsize = GlUtility.GetTextSize(this.Font, m_SecInfo);
            FindSecInfoDisplayLoc(ClipInfo, PropDispLoc);
            GlUtility.ConvertGlPntToScreenPnt(PropDispLoc, ScrnTxtPnt);
            ScrnTxtPnt[1] = ScrnTxtPnt[1] - AnnTxtsize.Height / 2;
            GlUtility.ConvertScreenPntToGlPnt(ScrnTxtPnt, ScreenPt);
            DisplayUtility.GlUtility.LightsOFF();
            // Clip plane 0 is disabled so the label is not cut away. This method does not
            // re-enable it, and GLSettings stays true after the call.
            gl.Disable(gl.GL_CLIP_PLANE0);
            DisplayUtility.GlUtility.BlendON();
            gl.Color4d(0.0f, 0.0f, 1.0f, 1.0f);
            if (DisplayUtility.GlUtility.GLSettings == false)
                DisplayUtility.GlUtility.GLSettings = true;
            DisplayUtility.GlUtility.DrawAnnotationTextBox(ScreenPt, this.Font, m_SecInfo);
            DisplayUtility.GlUtility.BlendOFF();
            DisplayUtility.GlUtility.LightsON(); 
            ScrnTxtPnt = null;
            ScreenPt = null;
            PropDispLoc = null;
        }

        /// <summary>
        /// The panel is created once, anchored bottom-right and kept hidden until Show at the end.
        /// The SizeChanged handler is attached only when the panel is created, so repeated calls do
        /// not subscribe it twice. this.Parent must be set, because the panel is added to the
        /// parent's controls.
        /// </summary>
        protected void ShowGeometricMagnifier()
        {
            if (this.m_magnifierPanel == null)
            {
                m_magnifierPanel = new Panel();
                m_magnifierPanel.BorderStyle = BorderStyle.FixedSingle;
                m_magnifierPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                m_magnifierPanel.Paint += new PaintEventHandler(m_magnifierPanel_Paint);
                m_magnifierPanel.Visible = false;
                this.SizeChanged += new EventHandler(OpenGlDisplayControl_SizeChanged);

                this.Parent.Controls.Add(m_magnifierPanel);
                m_magnifierPanel.BringToFront();
            }
            // The magnifier is created once, placed in the panel, registered in SharedControls and
            // filled by ProcessEntities. Later calls only show the panel again.
            if (m_magnifier == null)
            {
                m_magnifier = new Magnifier(this);
                m_magnifier.Parent = m_magnifierPanel;

                PositionMagnifier();

                this.SharedControls.Add(m_magnifier);

                ProcessEntities();
            }
            if (m_magnifierPanel != null)
            {
                m_magnifierPanel.Show();
            }
        }
        /// <summary>
        /// The panel is made 10 pixels larger than the magnifier in each direction and placed at
        /// the bottom-right of this control's size. For example, a 200x150 magnifier gives a
        /// 210x160 panel, and in an 800x600 control that panel is placed at (590,440). The
        /// magnifier sits at (4,4) inside the panel.
        /// </summary>
        private void PositionMagnifier()
        {
            if ( m_magnifierPanel == null || m_magnifier == null )
                return;

			m_magnifierPanel.Width = m_magnifier.Width + 10;
            m_magnifierPanel.Height = m_magnifier.Height + 10;

            int x = this.Width - m_magnifierPanel.Width;
            int y = this.Height - m_magnifierPanel.Height;

            m_magnifierPanel.Location = new Point(x, y);

            //Anchored it so that the panel moves with the viewport region if the window is resized
            m_magnifier.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_magnifier.Location = new Point(4,4);
        }
        /// <summary>
        /// Each repaint of the panel also repaints the magnifier, so the two stay in step.
        /// </summary>
        private void m_magnifierPanel_Paint(object sender, PaintEventArgs e)
        {
            if (m_magnifier != null)
            {
                m_magnifier.Refresh();
            }
        }

        /// <summary>
        ///  AddFileItemNodes() recursively gets the DRARINIX File Item node(s) and adds the pair(-1, DRARINIX File Item node) and the intersection point to the hashtable. 
        ///  The integer value -1 indicates that we are dealing with a DRARINIX File Item node.
        /// </summary>
        /// <param name="pickEnts">(OUT)</param>
        /// <param name="m_MouseOnNode">(IN)</param>
        protected void AddFileItemNodes(ref System.Collections.Specialized.HybridDictionary pickEnts, DRARINIXTreeNode m_MouseOnNode, object Intersect) 
        {		
	        // The walk adds one entry for each ancestor and stops at the first node with no
	        // parent. The starting node itself is never added, and every entry shares the same
	        // intersection object. HybridDictionary.Add throws if a key is already present.
	        if(m_MouseOnNode.Parent != null)
            {
                Pair pair = new Pair(-1, m_MouseOnNode.Parent);
		        pickEnts.Add(pair, Intersect);

                AddFileItemNodes(ref pickEnts, (DRARINIXTreeNode) m_MouseOnNode.Parent, Intersect);
	        } 
        }

        /// <summary>
        /// GetPickedIDs() calls OpenGlEntitySelect() based on a point(x,y) and the Pick filter
        /// OpenGlEntitySelect returns a list of entity(s) at (x,y)
        /// For each entity GetPickedIDs() resolves the picked tree node and the intersection point
        /// and adds the picked data to the returned dictionary
        /// </summary>
        /// <param name="pt">(IN)</param>
        /// <param name="pickFilter">(IN)</param>
        /// <param name="isselOther">(IN)</param>
        public  System.Collections.Specialized.HybridDictionary  GetPickedIDs(Point pt , int pickFilter,bool isselOther  )
        {
            System.Collections.Specialized.HybridDictionary pickEnts = new System.Collections.Specialized.HybridDictionary();
            ArrayList entarray = new ArrayList();
            ArrayList ent = new ArrayList();
            PickingRay pickvector;
            // Without "select other", this returns at most one hit. With it, every hit record with
            // two names is returned.
            OpenGlEntitySelect(pt.X, pt.Y, isselOther, pickFilter, out pickvector, ref ent);
            
            CADDOCUMENT.GetDocumentTree();

            for (int j = 0; j < ent.Count; j++)
            {
                PickEntInfo EntityInfo = (PickEntInfo)ent[j];
                double[] dIntPt;
                dIntPt = new double[3];
                DRARINIXTreeNode pickedNode = null;
                // The id is remapped before PickPositionOnEntity so the intersection is computed
                // on the equivalent geometry. When no document tree exists, the id becomes -1 and
                // pickedNode stays null.
                EntityInfo.DataTagID = this.GetOriginalPickedId(EntityInfo, ref pickedNode);
                this.PickPositionOnEntity(pickvector, EntityInfo.DataTagID, pickedNode, (float)EntityInfo.EntityDepth, ref dIntPt);
                EsPoint IntersectPoint = new EsPoint(dIntPt);
                EntityInfo.EntityInterSecPoint = IntersectPoint;
                // Only the listed node types hand the hit to their own AddPickedDataToList; other
                // node types are dropped. When no node was found, the hit goes to
                // AddOtherPickedData, which is empty here but virtual.
                if (pickedNode != null)
                {
                    switch (pickedNode.GetNodeType())
                    {
                        case NODETYPE.NODE_COMPONENT:
                        case NODETYPE.PCF_COMPONENT:
                        case NODETYPE.NODE_TUBE:
                        case NODETYPE.NODE_BEND:
                        case NODETYPE.NODE_ELBOW:
                        case NODETYPE.NODE_REDUCER_CONCENTRIC:
                        case NODETYPE.NODE_REDUCER_ECCENTRIC:
                        case NODETYPE.NODE_FLANGE:
                        case NODETYPE.NODE_VALVE:
                        case NODETYPE.NODE_PIPINGCOMP:
                        // The CAD model's bodies (the model tree's entity nodes).
                        case NODETYPE.ENTITYNODE:
                            ((ITreeNodeInterface)pickedNode).AddPickedDataToList(EntityInfo.DataTagID, pickFilter, ref pickEnts, IntersectPoint, isselOther);
                            break;
                        default:
                            break;
                    }    
                }
                else // Imported Model tree
                {
                   AddOtherPickedData(EntityInfo.DataTagID, pickFilter, ref pickEnts, IntersectPoint, isselOther);
                }

            }
            entarray.Clear();
            return pickEnts;
            }

        /// <summary>
        /// This is an empty hook that derived controls can override. Hits without a tree node are
        /// otherwise ignored.
        /// </summary>
        protected virtual void AddOtherPickedData(int First, int pickFilter, ref System.Collections.Specialized.HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
        }

        protected void OpenGlEntitySelect(int x, int y, bool isSelectother, int Pickfilter, out PickingRay ray,
            ref ArrayList retTag)
        {
            // All attributes are pushed so the depth, cull, viewport and matrix-mode changes made
            // for picking are undone by PopAttrib.
            gl.PushAttrib(gl.GL_ALL_ATTRIB_BITS);
            gl.Enable(gl.GL_DEPTH_TEST);

            // The depth range is compressed to 0..0.1 and the depth test uses GL_GREATER. This
            // pairs with the reversed Ortho near/far below, under which nearer surfaces get larger
            // depth values.
            gl.DepthFunc(gl.GL_GREATER);
            gl.Clear(gl.GL_DEPTH_BUFFER_BIT);

            gl.DepthRange(0, 0.1);
            int hits = 0;
            int[] _viewport = new int[4];
            // The buffer is zeroed so record fields from an earlier pick cannot be read as part of
            // this one.
            ClearPickBuffer();

            // The size allows 5 ints per pickable entity: count, min depth, max depth and two
            // names, which is the only record shape the parsers accept. With 100 pickable entities
            // the buffer is 500 ints. If it overflows, RenderMode returns -1 and no hit is
            // reported.
            gl.SelectBuffer(LoadSettings.PickableEntitiesCount * 5, m_SelBuff);
            gl.GetIntegerv(gl.GL_VIEWPORT, _viewport);
            gl.RenderMode(gl.GL_SELECT);

            gl.InitNames();

            
            // Y is flipped from control coordinates (downward) to GL coordinates (upward) using
            // the viewport height. For example, with a height of 600, mouse y 100 becomes 500.
            // "Select other" uses a fixed 10x10 box; normal picking uses PickRadius.
            if (isSelectother)
                gl.Viewport(x, _viewport[3] - y, 10, 10);
            else
                gl.Viewport(x, _viewport[3] - y, PickRadius, PickRadius);

            gl.MatrixMode(gl.GL_PROJECTION);
            gl.PushMatrix();
            gl.LoadIdentity();

			// PickMatrix is applied on an identity projection, so only geometry inside the small
			// box around the point produces hits.
			if (isSelectother)
				glu.PickMatrix(x, _viewport[3] - y, 10,
					10, _viewport);
			else
				glu.PickMatrix(x, _viewport[3] - y, PickRadius,
                 PickRadius, _viewport);

            // Near is +clipDist and far is -clipDist, which reverses the usual order. Window depth
            // therefore grows as eye-space z grows toward the viewer. For example, a sphere radius
            // of 2 gives near 100 and far -100.
            double clipDist = CurrentViewPortData.sphereRadius * 50;

            gl.Ortho(-CurrentViewPortData.clipX, CurrentViewPortData.clipX, -CurrentViewPortData.clipY, CurrentViewPortData.clipY, clipDist, -clipDist);

            // Filled, so a face is hit wherever it covers the pick box, not only at its facets' corners.
            gl.PolygonMode(gl.GL_FRONT_AND_BACK, gl.GL_FILL);

            // Culling is off while picking in "select other" mode or when a section exists, so
            // back faces behind the cut can still be hit. The Enable afterwards is undone anyway
            // by PopAttrib.
            if (isSelectother || m_ClipInfoFromTool.Count != 0)
                gl.Disable(gl.GL_CULL_FACE);
            DrawForGlPick(Pickfilter);
            if (isSelectother || m_ClipInfoFromTool.Count != 0)
                gl.Enable(gl.GL_CULL_FACE);

            gl.PopMatrix();
            gl.PolygonMode(gl.GL_FRONT_AND_BACK, gl.GL_FILL);


            gl.DepthRange(0, 1);


            gl.Flush();
            // Leaving select mode returns the number of hit records written to m_SelBuff, or -1 on
            // overflow.
            hits = gl.RenderMode(gl.GL_RENDER);


            gl.PopAttrib();

            // The viewport is reset to the full control explicitly after PopAttrib.
            gl.Viewport(0, 0, this.Width, this.Height);

            // The mouse point as the control gives it (y down): GetPickingRay flips it itself.
            Point pt = new Point(x, y);
            Point rawMousePoint = pt;

            PickEntInfo Entity;
            double[] CurrViewCenter = new double[3] { CurrentViewPortData.centX, CurrentViewPortData.centY, CurrentViewPortData.centZ };
            // The ray is always computed, even with no hits, so the out parameter is assigned on
            // every path.
            GlUtility.GetPickingRay(rawMousePoint, out ray, CurrViewCenter);
            // In normal mode a PickEntInfo is added even if no record qualifies in
            // GetGivenDepthEntityFromHit. In that case it keeps the values a new PickEntInfo
            // starts with.
            if (hits > 0 && isSelectother == false)
            {
                Entity = new PickEntInfo();
                GetGivenDepthEntityFromHit(hits, true, Pickfilter, ref Entity);
                retTag.Add(Entity);
            }
            else if (hits  > 0)
            {
                if (isSelectother)
                    GetAllHitEntity(hits, ref retTag);
            }
        }

        private void ClearPickBuffer()
        {
            int buffSize = m_SelBuff.GetLength(0);
            for (int i = 0; i < buffSize; i++)
            {
                m_SelBuff[i] = 0;
            }
        }            

        /// <summary>
        /// Called from GetPickedIDs before PickPositionOnEntity. Looks up the tree node of the picked
        /// entity by its parent id and returns the equivalent geometry id of the picked entity, or the
        /// originally picked id if no node is found. Returns -1 when no document tree is available.
        /// </summary>
        /// <param name="pEnty"></param>
        /// <param name="pickedNode"></param>
        /// <returns></returns>

        protected int GetOriginalPickedId(PickEntInfo pEnty, ref DRARINIXTreeNode pickedNode)
        {
            LorlaLio.DRARINIXTree mytree = CADDOCUMENT.GetDocumentTree()  as LorlaLio.DRARINIXTree;
            if (mytree != null)
            {
                // The node is looked up by the entity's parent id as a string key. The data id is
                // cast to uint, so a negative id wraps to a large value.
                pickedNode = mytree.GetNodeByKey(pEnty.ParentID.ToString()) as DRARINIXTreeNode;
                if (pickedNode != null)
                {
                    return ((ITreeNodeInterface)pickedNode).GetEquivalentGeomID((uint)pEnty.DataTagID);
                }
                else
                {//return the originally selected id as the same may be the actual id.
                    return pEnty.DataTagID;
                }
            }//Incase node is selected before configuration is applied
                    return -1;
        }

        /// <summary>
        /// Walks the select buffer, where each record is [name count, min depth, max depth,
        /// names...]. The next record starts at the current index plus the name count plus 3. With
        /// two names per record, records start at 0, 5, 10 and so on.
        /// </summary>
        private void GetGivenDepthEntityFromHit(int n_hits, bool NeedMinDepth, int Pickfilter, ref PickEntInfo MinDepthEnty)
        {
            int pMindetSelIndex = -1;
            double dminDepth = 0, depth = 0, names;
            int ptr;
            int MINEntyIndex = 0;

            LorlaLio.DRARINIXTree mytree = CADDOCUMENT.GetDocumentTree()  as LorlaLio.DRARINIXTree;

            bool bDRARINIXModelType = false;
            // When the filter includes component, axis or reference plane, each hit's first name
            // is looked up in the document tree, if one exists. Once a hit maps to a PMI
            // item or reference entity, the earlier choice is reset and later hits that do not map
            // are skipped, so such entities win over any other hit.
            if (((Pickfilter & (int)(GlbVariables.ePickable.CCEMODEL_COMPONENT)) == (int)(GlbVariables.ePickable.CCEMODEL_COMPONENT)) ||
                ((Pickfilter & (int)(GlbVariables.ePickable.CCEMODEL_AXIS)) == (int)(GlbVariables.ePickable.CCEMODEL_AXIS)) ||
                ((Pickfilter & (int)(GlbVariables.ePickable.CCEMODEL_REFPLANE)) == (int)(GlbVariables.ePickable.CCEMODEL_REFPLANE)))
                bDRARINIXModelType = true;

            bool bSkipelseModelParametric = false;
            int i,j;            
            for (i = 0; i < n_hits; i++)
            {
                Boolean foundProp = false;
                if (bDRARINIXModelType && mytree != null)
                {
                    // The first name of each record, at index +3, is the key used to look up the
                    // node.
                    j = m_SelBuff[MINEntyIndex + 3];
                    var compNode = mytree.GetNodeByKey(j.ToString()) as IPMIItem;
                    var CoordNode = mytree.GetNodeByKey(j.ToString()) as IReferenceEntityCoordSys;
                    var RefAxis = mytree.GetNodeByKey(j.ToString()) as IReferenceEntityAxis;
                    var RefPln = mytree.GetNodeByKey(j.ToString()) as IReferenceEntityPlane;
                    var RefPt = mytree.GetNodeByKey(j.ToString()) as IReferenceEntityPoint;

                    // For example, suppose hits arrive as A (plain, depth 900), B (reference
                    // plane, depth 500), C (plain, depth 950). A is taken first, B clears that
                    // choice and is taken, and C is then skipped, so B is returned despite its
                    // smaller depth.
                    if (compNode != null || CoordNode != null || RefAxis != null || RefPt != null || RefPln != null)
                    {
                        if (!bSkipelseModelParametric)
                        {
                            bSkipelseModelParametric = true;
                            pMindetSelIndex = -1;
                        }
                    }
                    else if (bSkipelseModelParametric)
                        foundProp = true;
                }
                if (foundProp != true)
                {
                    names = m_SelBuff[MINEntyIndex + 1];
                    // Depth comes from the record's minimum depth field.
                    depth = (float)(names);
                    if (pMindetSelIndex == -1)
                    {
                        pMindetSelIndex = MINEntyIndex;
                        dminDepth = depth;
                    }
                    else if (NeedMinDepth == true)
                    {

                        // The larger depth wins, which under the reversed Ortho is the nearer
                        // surface. When NeedMinDepth is false, the first record that qualifies is
                        // kept.
                        if (depth > dminDepth)
                        {
                            pMindetSelIndex = MINEntyIndex;
                            dminDepth = depth;
                        }
                    }
                }//if (foundProp == false)
                MINEntyIndex = MINEntyIndex + m_SelBuff[MINEntyIndex] + 3;
            }
            ptr = pMindetSelIndex;
            if (pMindetSelIndex == -1)
                return;
            // Only a chosen record with exactly two names fills the result, and its depth is
            // divided by m_DepthConversion. Otherwise the caller's PickEntInfo is left unchanged.
            int entyCountCheck = m_SelBuff[ptr];
            if (entyCountCheck == 2)
            {
                MinDepthEnty.ParentID = m_SelBuff[ptr + 3];
                MinDepthEnty.DataTagID = m_SelBuff[ptr + 4];
                MinDepthEnty.EntityDepth = dminDepth / m_DepthConversion;
            }
        }

        /// <summary>
        /// Every record with exactly two names becomes a PickEntInfo: depth is its min depth
        /// divided by m_DepthConversion, then parent id and data id. Other records are skipped, but
        /// the pointer still moves past them.
        /// </summary>
        private void GetAllHitEntity(int n_hits, ref ArrayList SelEnty)
        {
            int ptr = 0;
            int j, names;
            double nDpeth;

            for (int i = 0; i < n_hits; i++)
            {
                int entyCountCheck = m_SelBuff[ptr];
                if (entyCountCheck == 2)
                {
                    PickEntInfo tSelEnty = new PickEntInfo();
                    j = m_SelBuff[ptr + 1];
                    nDpeth = (double)j;
                    tSelEnty.EntityDepth = (float)(nDpeth / m_DepthConversion);
                    tSelEnty.ParentID = m_SelBuff[ptr + 3];
                    tSelEnty.DataTagID = m_SelBuff[ptr + 4];
                    SelEnty.Add(tSelEnty);
                }
                ptr = ptr + entyCountCheck + 3;
            }
        }
        #endregion Functions

        #endregion Funtions

    }
}
