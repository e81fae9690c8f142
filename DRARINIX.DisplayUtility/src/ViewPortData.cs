namespace DRARINIX.DisplayUtility
{
    /// <summary>
    /// The camera of a 3D display: the model point at the view centre, the zoom scale, the radius
    /// of the model's bounding sphere and the half sizes of the orthographic view.
    /// </summary>
    public struct ViewPortData
    {
        public double centX;
        public double centY;
        public double centZ;
        public double scale;
        public double sphereRadius;
        public double clipX;
        public double clipY;
    }
}
