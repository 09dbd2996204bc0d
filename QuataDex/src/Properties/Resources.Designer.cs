namespace QuataDex.Properties
{
    /// <summary>QuataDex's strings and images (Resources.resx).</summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager s_ResourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_ResourceManager == null)
                    s_ResourceManager = new global::System.Resources.ResourceManager("QuataDex.Properties.Resources", typeof(Resources).Assembly);
                return s_ResourceManager;
            }
        }

        internal static string AskEndAdminMode
        {
            get { return ResourceManager.GetString("AskEndAdminMode"); }
        }

        internal static string ModSearch_FindModOrGroup
        {
            get { return ResourceManager.GetString("ModSearch_FindModOrGroup"); }
        }

        internal static string ModSearch_FindOnlyGroup
        {
            get { return ResourceManager.GetString("ModSearch_FindOnlyGroup"); }
        }

        internal static string ModSearch_FindOnlyMod
        {
            get { return ResourceManager.GetString("ModSearch_FindOnlyMod"); }
        }

        internal static string ModSearch_NotFound
        {
            get { return ResourceManager.GetString("ModSearch_NotFound"); }
        }

        internal static string ModSearch_QuerryErr
        {
            get { return ResourceManager.GetString("ModSearch_QuerryErr"); }
        }

        internal static string ModuleIdFormat
        {
            get { return ResourceManager.GetString("ModuleIdFormat"); }
        }

        internal static string WebAtsTOC_CaptionPostfix
        {
            get { return ResourceManager.GetString("WebAtsTOC_CaptionPostfix"); }
        }

        internal static string WebAtsTOC_KeySetings
        {
            get { return ResourceManager.GetString("WebAtsTOC_KeySetings"); }
        }

        internal static string WebAtsTOC_SaveRes
        {
            get { return ResourceManager.GetString("WebAtsTOC_SaveRes"); }
        }

        internal static string mnuBeginAdmin_off
        {
            get { return ResourceManager.GetString("mnuBeginAdmin_off"); }
        }

        internal static string mnuBeginAdmin_on
        {
            get { return ResourceManager.GetString("mnuBeginAdmin_on"); }
        }

        internal static global::System.Drawing.Bitmap search_small
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("search_small"); }
        }

        internal static global::System.Drawing.Bitmap gear_2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("gear_2"); }
        }

        internal static global::System.Drawing.Bitmap MoveToFolderHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MoveToFolderHS"); }
        }
    }
}
