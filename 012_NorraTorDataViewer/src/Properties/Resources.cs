namespace NorraTor.DataViewer.Properties
{
    /// <summary>
    /// The assembly's own resources (Properties/Resources.resx, embedded as
    /// NorraTor.DataViewer.Properties.Resources.resources), as the designers read them.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("NorraTor.DataViewer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>The search glyph of the account pickers' search boxes.</summary>
        internal static global::System.Drawing.Bitmap searchButtonEdit_Properties_Search
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("searchButtonEdit_Properties_Search");
            }
        }
    }
}
