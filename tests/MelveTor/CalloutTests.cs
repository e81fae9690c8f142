/*
 * Checks where CCEPMICallout puts its box corners, with and without a drawn frame, and how it
 * measures a line of text holding symbols. NewCallout gives every callout the same setup: centred
 * at (10, 20, 0), an identity plane matrix, text along +x, 8 wide and 4 high. The tests that draw
 * or measure need a current OpenGL context on a shown form.
 */
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;
using DRARINIX.OpenGL;
using UnifiedInterop;
using Xunit;

namespace Tests.MelveTor
{
    // The PMI callout: its box is laid out around the callout location in the annotation plane,
    // and a drawn frame is moved GL3DSpacing back along the text direction.
    public class CalloutTests
    {
        /// <summary>
        /// The 16 values are an identity matrix, so plane coordinates equal world coordinates.
        /// </summary>
        static CCEPMICallout NewCallout(DRARINIX_CALLOUT_TYPE type)
        {
            CCEPMICallout callout = new CCEPMICallout();
            callout.SetCalloutType(type);
            callout.SetCalloutLocation(new double[] { 10, 20, 0 }, DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_CENTER);
            callout.SetPlaneDetails(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
            callout.SetTextDirection(new double[] { 1, 0, 0 }, true);
            callout.SetHorizontalDisplacement(8);
            callout.SetVerticalDisplacement(4);
            return callout;
        }

        static void AssertPoint(double x, double y, object point)
        {
            double[] p = (double[])point;
            Assert.Equal(x, p[0], 9);
            Assert.Equal(y, p[1], 9);
            Assert.Equal(0, p[2], 9);
        }

        [Fact]
        public void CentredBoxIsLaidOutInThePlane()
        {
            // With no callout type nothing is drawn. The box runs from x 10 to 10 + 8 = 18, and y
            // spans 20 ± 4 / 2, so 18 to 22.
            CCEPMICallout callout = NewCallout(DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_NONE);
            Assert.False(callout.DrawCallout());
            ArrayList corners = callout.GetCallOutCornerPoints();
            AssertPoint(10, 22, corners[0]);
            AssertPoint(10, 18, corners[1]);
            AssertPoint(18, 18, corners[2]);
            AssertPoint(18, 22, corners[3]);
        }

        [Fact]
        public void DrawnFrameIsMovedBySpacing()
        {
            using (Form form = new Form())
            {
                form.Show();
                // The context must be current before anything is drawn.
                using (Context context = new Context(form, 32, 24, 8))
                {
                    context.MakeCurrent();
                    CCEPMICallout callout = NewCallout(DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT);
                    Assert.True(callout.DrawCallout());
                    ArrayList corners = callout.GetCallOutCornerPoints();
                    // The drawn frame is shifted by GL3DSpacing back along the +x text direction,
                    // so x moves and y stays.
                    AssertPoint(10 - GlUtility.GL3DSpacing, 22, corners[0]);
                    AssertPoint(18 - GlUtility.GL3DSpacing, 18, corners[2]);
                }
            }
        }

        // A line of text with two symbols is as long as its three pieces of text and two symbols:
        // the text after the last symbol counts once.
        [Fact]
        public void LineWithSymbolsCountsItsTailOnce()
        {
            using (Form form = new Form())
            {
                form.Show();
                using (Context context = new Context(form, 32, 24, 8))
                {
                    context.MakeCurrent();
                    GlUtility.Setup3DText(context.DC);
                    ArrayList line = new ArrayList { new ESUSERSTRING("A\u0001B\u0001C", "10101") };
                    object[] args = { line, 0.0, 0.0, 0.0 };
                    // The private overload is chosen by its by-ref double parameters; the results
                    // come back through args, and args[1] holds the width.
                    typeof(CCEPMICallout).GetMethod("FindOpenGlTextWidthHeight", BindingFlags.NonPublic | BindingFlags.Instance, null,
                        new[] { typeof(ArrayList), typeof(double).MakeByRefType(), typeof(double).MakeByRefType(), typeof(double).MakeByRefType() }, null)
                        .Invoke(new CCEPMICallout(), args);
                    double expected = 2 * GlUtility.GL3DSymbolWidth + GlUtility.GlStringLength("A") + GlUtility.GlStringLength("B") + GlUtility.GlStringLength("C");
                    Assert.Equal(expected, (double)args[1], 9);
                }
            }
        }
    }
}
