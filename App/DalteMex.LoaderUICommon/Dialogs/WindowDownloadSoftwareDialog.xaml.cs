/*
 * A WPF window with no logic of its own: its constructor only loads the XAML markup that defines
 * it.
 */
using System.Windows;

namespace DalteMex.LoaderUICommon.Dialogs
{
    /// <summary>
    /// Interaction logic for WindowDownloadSoftwareDialog.xaml
    /// </summary>
    public partial class WindowDownloadSoftwareDialog : Window
    {
        public WindowDownloadSoftwareDialog()
        {
            InitializeComponent();
        }
    }
}
