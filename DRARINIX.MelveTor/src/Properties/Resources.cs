/*
 * Supplies the model tree's node icons as internal static properties, and every one of them
 * returns the bitmap built by the shared Blank helper.
 */
using System.Drawing;

namespace DRARINIX.MelveTor.Properties
{
    /// <summary>
    /// The model tree's node icons. Their art is not in the first commit: each is a blank 16x16
    /// placeholder image.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Builds a new 16x16 bitmap on every call and caches nothing. Two reads of the same
        /// property therefore give two distinct Bitmap objects, each IDisposable and owned by
        /// whoever holds it.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// All properties share the same body and differ only in name;
        /// RefAxisNode.CreateDisplayItem, for one, adds the Axis bitmap to a node's LeftImages.
        /// </summary>
        internal static Bitmap AnnotationNote { get { return Blank(); } }
        internal static Bitmap Assembly { get { return Blank(); } }
        internal static Bitmap Axis { get { return Blank(); } }
        internal static Bitmap BlankedAssembly { get { return Blank(); } }
        internal static Bitmap BlankedPart { get { return Blank(); } }
        internal static Bitmap CSys { get { return Blank(); } }
        internal static Bitmap Datum { get { return Blank(); } }
        internal static Bitmap DatumTarget { get { return Blank(); } }
        internal static Bitmap Dimension { get { return Blank(); } }
        internal static Bitmap ExcludedAssembly { get { return Blank(); } }
        internal static Bitmap ExcludedPart { get { return Blank(); } }
        internal static Bitmap FaceSet { get { return Blank(); } }
        internal static Bitmap Folder { get { return Blank(); } }
        internal static Bitmap Folder_open { get { return Blank(); } }
        internal static Bitmap MissingPart { get { return Blank(); } }
        internal static Bitmap Part { get { return Blank(); } }
        internal static Bitmap Plane { get { return Blank(); } }
        internal static Bitmap Point { get { return Blank(); } }
        internal static Bitmap PointCloud { get { return Blank(); } }
        internal static Bitmap Roughness { get { return Blank(); } }
        internal static Bitmap UnProcessedPMI { get { return Blank(); } }
        internal static Bitmap WireBody { get { return Blank(); } }
    }
}
