using System;
using System.IO;

namespace DalteMex.LoaderAppLayer
{
    /// <summary>
    /// Names the loader hands on and the places it writes. A device application's parameters are a
    /// target followed by an operation, joined with +.
    /// </summary>
    public sealed class AppPaths
    {
        public const string PARAM_DATA_TARGET_NORMAL = "-target:AD100Classic ";
        public const string PARAM_DATA_TARGET_PRO = "-target:AD100Pro ";
        public const string PARAM_DATA_TARGET_SPICEWORK = "-target:SmartPro ";
        public const string PARAM_OPERATION_IDLE = "-operation:idle";
        public const string PARAM_OPERATION_LOADER = "-operation:loader";

        public const string FILE = "File.log";
        public const string FUNC = "Func.log";
        public const string MODEL = "Model.log";
        public const string METHOD = "Method.log";
        public const string UPDATE = "Update.log";

        /// <summary>
        /// The log folder, under the program's folder.
        /// </summary>
        public static readonly string PATH_LOGS = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

        /// <summary>
        /// The folder of the assembly that defines the owner's type.
        /// </summary>
        public static string GetAppDirectory(object owner)
        {
            return Path.GetDirectoryName(owner.GetType().Assembly.Location);
        }
    }
}
