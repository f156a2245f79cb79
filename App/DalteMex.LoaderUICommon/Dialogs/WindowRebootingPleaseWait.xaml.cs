/*
 * A WPF window whose code-behind only loads the content defined in its XAML markup.
 */
using System.Windows;

namespace DalteMex.LoaderUICommon.Dialogs
{
    /// <summary>
    /// Interaction logic for WindowRebootingPleaseWait.xaml
    /// </summary>
    public partial class WindowRebootingPleaseWait : Window
    {
        public WindowRebootingPleaseWait()
        {
            // Skipping this call leaves the window blank.
            InitializeComponent();
        }
    }
}
