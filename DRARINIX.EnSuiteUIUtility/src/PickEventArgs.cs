using System.Collections;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>What a pick in the display found: the button, the picked ids and the 3D and window points.</summary>
    public class PickEventArgs : System.EventArgs
    {
        public PickEventArgs(MouseButtons button, ArrayList psIDs, double[] mouse3DPoint, double[] mouse2DPoint)
        {
            Button = button;
            PsIDs = psIDs;
            Mouse3DPoint = mouse3DPoint;
            Mouse2DPoint = mouse2DPoint;
        }

        public MouseButtons Button { get; private set; }
        public ArrayList PsIDs { get; private set; }
        public double[] Mouse3DPoint { get; private set; }
        public double[] Mouse2DPoint { get; private set; }
    }
}
