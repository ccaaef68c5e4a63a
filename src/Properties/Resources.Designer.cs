namespace XRE.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("XRE.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// The info icon shown on a row that has a hint.
        /// </summary>
        internal static System.Drawing.Bitmap Info
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Info");
            }
        }
    }
}
