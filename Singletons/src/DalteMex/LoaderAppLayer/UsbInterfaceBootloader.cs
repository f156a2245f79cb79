using System;
using System.IO;

namespace DalteMex.LoaderAppLayer
{
    /// <summary>
    /// Writes the loader's startup lines into the logs of AppPaths.PATH_LOGS.
    /// </summary>
    public sealed class UsbInterfaceBootloader
    {
        private const string MainLog = "Loader.log";

        /// <summary>
        /// Creates the log folder and appends the start time and version (null when unknown) to the
        /// main log there.
        /// </summary>
        public static void LogWritingStartup(string logFolder, string appVersion)
        {
            Directory.CreateDirectory(logFolder);
            File.AppendAllText(Path.Combine(logFolder, UsbInterfaceBootloader.MainLog), string.Format("{0:yyyy-MM-dd HH:mm:ss} Loader started, version {1}{2}", DateTime.Now, appVersion, Environment.NewLine));
        }

        /// <summary>
        /// Appends a line naming the owner's type to the named log of the log folder.
        /// </summary>
        public static void LogWritingStartup(object owner, string logName)
        {
            File.AppendAllText(Path.Combine(AppPaths.PATH_LOGS, logName), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} started{2}", DateTime.Now, owner.GetType().FullName, Environment.NewLine));
        }
    }
}
