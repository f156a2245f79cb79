using System;
using System.IO;
using System.Xml.Serialization;

namespace DalteMex.LoaderAppLayer
{
    /// <summary>
    /// The settings the loader shares with the device application, kept as XML in the user's
    /// application-data folder. Default is loaded once; a missing file gives the defaults.
    /// </summary>
    public sealed class AppSettingsProvider
    {
        private static readonly AppSettingsProvider defaultSettings = AppSettingsProvider.Load();
        private ExitReason exitReason;
        private string serverAddress = string.Empty;

        public static AppSettingsProvider Default
        {
            get
            {
                return AppSettingsProvider.defaultSettings;
            }
        }

        public ExitReason ExitReason
        {
            get
            {
                return this.exitReason;
            }
            set
            {
                this.exitReason = value;
            }
        }

        /// <summary>
        /// The address of the update server's version record; empty until it is set.
        /// </summary>
        public string ServerAddress
        {
            get
            {
                return this.serverAddress;
            }
            set
            {
                this.serverAddress = value;
            }
        }

        private static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalteMex", "LoaderSettings.xml");
            }
        }

        internal static AppSettingsProvider Load()
        {
            if (!File.Exists(AppSettingsProvider.FilePath))
            {
                return new AppSettingsProvider();
            }
            using (FileStream stream = File.OpenRead(AppSettingsProvider.FilePath))
            {
                return (AppSettingsProvider)new XmlSerializer(typeof(AppSettingsProvider)).Deserialize(stream);
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AppSettingsProvider.FilePath));
            using (FileStream stream = File.Create(AppSettingsProvider.FilePath))
            {
                new XmlSerializer(typeof(AppSettingsProvider)).Serialize(stream, AppSettingsProvider.Default);
            }
        }
    }
}
