using DalteMex.DataTypes;

namespace DalteMex.LoaderAppLayer
{
    /// <summary>
    /// What the loader knows of this build and of the device chosen.
    /// </summary>
    public sealed class BootloaderData
    {
        /// <summary>
        /// This build's release date, in a form DateTime.Parse reads in any culture.
        /// </summary>
        public const string ReleaseDate = "2026-12-14";

        private static readonly RegistrationData regData = new RegistrationData();

        public static RegistrationData RegData
        {
            get
            {
                return BootloaderData.regData;
            }
        }
    }
}
