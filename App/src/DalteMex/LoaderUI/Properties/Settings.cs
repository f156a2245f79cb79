using System.Configuration;

namespace DalteMex.LoaderUI.Properties
{
    /// <summary>
    /// The program's user settings, kept by the .NET settings store; Save() is ApplicationSettingsBase's.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The culture code of the language the user chose; null until one is saved.
        /// </summary>
        [UserScopedSetting]
        public string LanguageCode
        {
            get
            {
                return (string)this["LanguageCode"];
            }
            set
            {
                this["LanguageCode"] = value;
            }
        }
    }
}
