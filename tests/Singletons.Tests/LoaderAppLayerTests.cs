/*
 * Runs the loader layer against real files and the UsbHost device table. The USB test checks the
 * error codes ReadFirmwareVersionAppMode returns before any read; the others cover the settings
 * round trip, the startup logs, the temp serial-port file and the assembly folder.
 */
using System;
using System.IO;
using DalteMex.LoaderAppLayer;
using DalteMex.SmartProUSBDriver;
using Stubs;
using Xunit;

namespace Singletons.Tests
{
    /// <summary>
    /// The settings and temp folders are the run's own: the test command points HOME and TMPDIR at
    /// a folder of the test output, since Mono reads both once per process.
    /// </summary>
    public class LoaderAppLayerTests
    {
        [Fact]
        public void ReadFirmwareVersionNeedsAPresentDeviceWithAnOpenPipe()
        {
            byte[] buffer = new byte[512];
            Assert.Equal((int)CommErrorCode.DEVICE_NOTCONNECTED, UsbCommunication.ReadFirmwareVersionAppMode(buffer));

            // The test expects a newly plugged path to offer no pipe, so the call stops at the
            // pipe check.
            UsbHost.Plug(UsbCommunication.DeviceInterfaceGuid, @"\\?\usb#vid_1234&pid_0001#FW");
            try
            {
                Assert.Equal((int)CommErrorCode.DEVICE_IO_CHANNEL_NOTEXIST, UsbCommunication.ReadFirmwareVersionAppMode(buffer));
            }
            finally
            {
                // Unplugging in finally keeps a failed assertion from leaving the path plugged.
                UsbHost.Unplug(@"\\?\usb#vid_1234&pid_0001#FW");
            }
            Assert.All(buffer, value => Assert.Equal(0, value));
            // The monitor inside the call is disposed, so no window may stay registered for the
            // class.
            Assert.Empty(UsbHost.RegisteredWindows(UsbCommunication.DeviceInterfaceGuid));
        }

        [Fact]
        public void SettingsAreSavedToTheirFileAndDefaultWithoutIt()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalteMex", "LoaderSettings.xml");
            // Without the file, Load returns a fresh instance holding the field defaults.
            File.Delete(file);
            Assert.Equal(ExitReason.NONE, AppSettingsProvider.Load().ExitReason);
            Assert.Equal(string.Empty, AppSettingsProvider.Load().ServerAddress);

            AppSettingsProvider.Default.ExitReason = ExitReason.OLD_FIRMWARE_SILENT;
            AppSettingsProvider.Save();
            // Resetting the in-memory value means the next Load can only pass by reading what Save
            // wrote.
            AppSettingsProvider.Default.ExitReason = ExitReason.NONE;
            Assert.Equal(ExitReason.OLD_FIRMWARE_SILENT, AppSettingsProvider.Load().ExitReason);
        }

        [Fact]
        public void StartupIsLoggedInTheLogFolder()
        {
            if (Directory.Exists(AppPaths.PATH_LOGS))
            {
                Directory.Delete(AppPaths.PATH_LOGS, true);
            }
            UsbInterfaceBootloader.LogWritingStartup(AppPaths.PATH_LOGS, "2.4.1");
            // This overload does not create the folder, so it must follow the call above.
            UsbInterfaceBootloader.LogWritingStartup(this, AppPaths.FILE);
            UsbInterfaceBootloader.LogWritingStartup(this, AppPaths.UPDATE);

            Assert.Contains("version 2.4.1", File.ReadAllText(Path.Combine(AppPaths.PATH_LOGS, "Loader.log")));
            Assert.Contains(typeof(LoaderAppLayerTests).FullName + " started", File.ReadAllText(Path.Combine(AppPaths.PATH_LOGS, AppPaths.FILE)));
            Assert.Contains(typeof(LoaderAppLayerTests).FullName + " started", File.ReadAllText(Path.Combine(AppPaths.PATH_LOGS, AppPaths.UPDATE)));
        }

        [Fact]
        public void TempSerialPortIsDeletedUnlessItCannotBe()
        {
            string file = Path.Combine(Path.GetTempPath(), "DalteMexSerialPort.tmp");
            File.WriteAllText(file, "COM7");
            Assert.True(SessionProvider.DeleteTempSerialPort());
            Assert.False(File.Exists(file));
            // With no file left, File.Delete raises nothing and the method still reports true.
            Assert.True(SessionProvider.DeleteTempSerialPort());

            // A directory at that path makes File.Delete throw, which the method turns into false.
            Directory.CreateDirectory(file);
            try
            {
                Assert.False(SessionProvider.DeleteTempSerialPort());
            }
            finally
            {
                Directory.Delete(file);
            }
        }

        [Fact]
        public void AppDirectoryIsTheOwnersAssemblyFolder()
        {
            // The folder comes from the owner's type, so the test object gives the test
            // assembly's.
            Assert.Equal(Path.GetDirectoryName(typeof(LoaderAppLayerTests).Assembly.Location), AppPaths.GetAppDirectory(this));
        }
    }
}
