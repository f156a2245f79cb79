namespace DalteMex.Utilities
{
    public sealed class Logging
    {
        private static string appPath;

        /// <summary>
        /// The program's folder. The loader window sets it at startup.
        /// </summary>
        public static string AppPath
        {
            get
            {
                return Logging.appPath;
            }
            set
            {
                Logging.appPath = value;
            }
        }
    }
}
