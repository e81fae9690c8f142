namespace DRARINIX.Express3D.Properties
{
    /// <summary>The program's resources (Resources.resx): the open dialog's Options button image.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("DRARINIX.Express3D.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Option
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Option"); }
        }
    }
}
