namespace DRARINIX.DisplayUtility
{
    /// <summary>How GlUtility.DrawDottedLine draws: RGBA colour, stipple factor and 16-bit stipple pattern.</summary>
    public class DottedLineParams
    {
        public double[] m_ClrRGBA = new double[] { 0, 0, 0, 1 };
        public int m_LnFactor = 1;
        public int m_LnType = 0xFFFF;
    }
}
