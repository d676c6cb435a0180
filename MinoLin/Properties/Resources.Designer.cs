namespace MinoLin.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("MinoLin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ui_favorited
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ui_favorited"); }
        }

        internal static global::System.Drawing.Bitmap ui_favorite
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ui_favorite"); }
        }

        internal static global::System.Drawing.Bitmap n_SFLogoAPIICON
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("n_SFLogoAPIICON"); }
        }
    }
}
