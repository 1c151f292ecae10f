namespace NorraTor.DataController.Properties
{
    /// <summary>The string resources of NorraTor.DataController (Resources.resx), read by name.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("NorraTor.DataController.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
    }
}
