using System;
using System.IO;

namespace DalteMex.LoaderAppLayer
{
    public sealed class SessionProvider
    {
        /// <summary>
        /// The file in the temp folder where the device application notes its session's serial
        /// port.
        /// </summary>
        private const string TempSerialPortFile = "DalteMexSerialPort.tmp";

        /// <summary>
        /// True when no temp serial-port file remains; false when it could not be deleted.
        /// </summary>
        public static bool DeleteTempSerialPort()
        {
            string path = Path.Combine(Path.GetTempPath(), SessionProvider.TempSerialPortFile);
            try
            {
                File.Delete(path);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            return !File.Exists(path);
        }
    }
}
