using System.Drawing;

namespace DRARINIX.CybeLor.Properties
{
    /// <summary>
    /// The model-tree images of the entity nodes. The images are missing from the first commit:
    /// blank placeholders stand in for them.
    /// </summary>
    internal static class Resource
    {
        internal static Bitmap SolidBody
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap SheetBody
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap WireBody
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap Point
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
