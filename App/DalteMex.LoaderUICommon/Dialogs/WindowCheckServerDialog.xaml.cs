using System;
using System.Net;
using System.Windows;

using DalteMex.LoaderAppLayer;
using Singletons;

namespace DalteMex.LoaderUICommon.Dialogs
{
    /// <summary>
    /// Interaction logic for WindowCheckServerDialog.xaml. When loaded it reads the update server's
    /// version record, two lines: the server's DLL version and its latest release date. It closes
    /// with DialogResult true when the server answered, false when it did not.
    /// </summary>
    public partial class WindowCheckServerDialog : Window
    {
        private Version serverDllVersion;

        public WindowCheckServerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the server's DLL version is newer than the driver library's.
        /// </summary>
        public bool IsServerDLLVersionCheckFailed()
        {
            return serverDllVersion != null && serverDllVersion > typeof(UsbDeviceMonitor).Assembly.GetName().Version;
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            bool answered;
            try
            {
                string record;
                using (WebClient client = new WebClient())
                {
                    record = await client.DownloadStringTaskAsync(AppSettingsProvider.Default.ServerAddress);
                }
                string[] lines = record.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                serverDllVersion = Version.Parse(lines[0].Trim());
                BootloaderData.RegData.ParentReleaseDate = lines[1].Trim();
                answered = true;
            }
            catch (Exception)
            {
                answered = false;
            }
            // Closed by the user while waiting: there is no dialog left to answer.
            if (IsVisible)
            {
                DialogResult = answered;
            }
        }
    }
}
