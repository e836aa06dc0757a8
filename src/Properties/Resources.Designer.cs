namespace FLVConverter.Properties
{
    /// <summary>
    /// A strongly-typed resource class for the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("FLVConverter.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap flv
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("flv"))); }
        }

        internal static global::System.Drawing.Bitmap open_output_directory
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("open_output_directory"))); }
        }
    }
}
