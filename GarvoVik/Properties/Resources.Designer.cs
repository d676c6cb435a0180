namespace GarvoVik.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("GarvoVik.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap GarvoVikLogo_Big
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GarvoVikLogo_Big"); }
        }

        internal static global::System.Drawing.Bitmap backArrow1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("backArrow1"); }
        }

        internal static global::System.Drawing.Bitmap forwardArrow1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("forwardArrow1"); }
        }

        internal static global::System.Drawing.Bitmap ui_txtbox
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ui_txtbox"); }
        }

        internal static global::System.Drawing.Bitmap sharefaith_logo_233
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sharefaith_logo_233"); }
        }
    }
}
