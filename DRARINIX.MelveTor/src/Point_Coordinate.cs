namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Point Coordinate Structure
    /// </summary>
    public struct Point_Coordinate
    {
        /// <summary>
        /// Plain value-type coordinates, so copies are independent and a default instance is the
        /// origin.
        /// </summary>
        public double x; 
        public double y;
        public double z;
    }
}
