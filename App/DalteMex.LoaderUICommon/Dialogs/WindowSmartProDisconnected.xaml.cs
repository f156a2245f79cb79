/*
 * A WPF window whose code-behind only loads the content defined in its XAML markup.
 */
using System.Windows;

namespace DalteMex.LoaderUICommon.Dialogs
{
    /// <summary>
    /// Interaction logic for WindowSmartProDisconnected.xaml
    /// </summary>
    public partial class WindowSmartProDisconnected : Window
    {
        public WindowSmartProDisconnected()
        {
            // Skipping this call leaves the window blank.
            InitializeComponent();
        }
    }
}
