using System.Resources;

namespace TalroNix.Common.FEAccess.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the splash images and the message box texts.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("TalroNix.Common.FEAccess.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap Slash_Screen => (System.Drawing.Bitmap)ResourceManager.GetObject("Slash_Screen");

        internal static System.Drawing.Bitmap Slash_Screen_Load_Combination => (System.Drawing.Bitmap)ResourceManager.GetObject("Slash_Screen_Load_Combination");

        internal static string Warning => ResourceManager.GetString("Warning");

        internal static string WarningExtract => ResourceManager.GetString("WarningExtract");

        internal static string WarningLoadCombititle => ResourceManager.GetString("WarningLoadCombititle");

        internal static string WarningLoadCombNotSet => ResourceManager.GetString("WarningLoadCombNotSet");

        internal static string WarningLoadCombiSet => ResourceManager.GetString("WarningLoadCombiSet");
    }
}
