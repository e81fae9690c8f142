namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>The view's three axes (or eye, target and up) that a screen-aligned core-profile draw is built on.</summary>
    public class ScreenTransforms
    {
        public double[] m_Axis1;
        public double[] m_Axis2;
        public double[] m_Axis3;

        /// <summary>The third axis: the view direction (screen Z) of a screen-aligned draw.</summary>
        public double[] screenZ
        {
            get { return m_Axis3; }
        }

        public ScreenTransforms(double[] axis1, double[] axis2, double[] axis3)
        {
            m_Axis1 = axis1;
            m_Axis2 = axis2;
            m_Axis3 = axis3;
        }
    }
}
