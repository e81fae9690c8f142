namespace DRARINIX.MelveTor
{
    /// <summary>
    /// ItesselationShapeGeomInfo interface derived from the COM.
    /// </summary>
    public interface ITesselationShapeGeomInfo
    {
        /// <summary>
        /// Volume subtended at the origin by the tessellated shape.
        /// </summary>
        double VolumeSubtendedAtOrigin();

        /// <summary>
        /// Surface area of the shape's tessellated strips.
        /// </summary>
        double GetStripSurfaceArea();

        /// <summary>
        /// Returns the centre of gravity as an array of doubles and passes the volume back through
        /// the ref argument.
        /// </summary>
        double[] WeightedCenterOfGravity(ref double volume);
        
    }
}
