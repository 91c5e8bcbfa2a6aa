namespace WorkCounterApp.Properties
{
    /// <summary>
    /// Reads the images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("WorkCounterApp.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap MouseLeft
        {
            get { return (System.Drawing.Bitmap)resourceMan.GetObject("MouseLeft"); }
        }

        internal static System.Drawing.Bitmap MouseRight
        {
            get { return (System.Drawing.Bitmap)resourceMan.GetObject("MouseRight"); }
        }
    }
}
