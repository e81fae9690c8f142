/*
 * Gives typed access to bitmaps stored in the assembly's embedded resources. Each property fetches
 * its image by name through one shared ResourceManager that is created on first use.
 */
namespace DRARINIX.TalviNix.Properties
{
    /// <summary>
    ///   The feature tools' images, read from the embedded DRARINIX.TalviNix.Properties.Resources.resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on the first lookup and kept for every later one.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("DRARINIX.TalviNix.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap search
        {
            // GetObject returns null when no resource has this name, and casting null to Bitmap
            // yields null rather than throwing. The other images behave the same way.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("search"); }
        }

        internal static System.Drawing.Bitmap Close
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Close"); }
        }

        internal static System.Drawing.Bitmap SheetBody
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SheetBody"); }
        }

        internal static System.Drawing.Bitmap SolidBody
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SolidBody"); }
        }
    }
}
