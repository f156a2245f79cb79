using System.Resources;

namespace DalteMex.LoaderUI.Properties
{
    /// <summary>
    /// Strongly typed access to Strings.resx, looked up in the current UI culture.
    /// </summary>
    internal sealed class Strings
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DalteMex.LoaderUI.Properties.Strings", typeof(Strings).Assembly);
                }
                return resourceManager;
            }
        }

        internal static string Title_AppUpdate
        {
            get
            {
                return ResourceManager.GetString("Title_AppUpdate");
            }
        }

        internal static string Error_OldAppVersion
        {
            get
            {
                return ResourceManager.GetString("Error_OldAppVersion");
            }
        }

        internal static string Str_Error_OldAppVersion
        {
            get
            {
                return ResourceManager.GetString("Str_Error_OldAppVersion");
            }
        }

        internal static string Error_OldFirmwareVersion
        {
            get
            {
                return ResourceManager.GetString("Error_OldFirmwareVersion");
            }
        }

        internal static string Str_Error_OldFirmwareVersion
        {
            get
            {
                return ResourceManager.GetString("Str_Error_OldFirmwareVersion");
            }
        }

        internal static string Str_Error_AppUpdateRequired
        {
            get
            {
                return ResourceManager.GetString("Str_Error_AppUpdateRequired");
            }
        }
    }
}
