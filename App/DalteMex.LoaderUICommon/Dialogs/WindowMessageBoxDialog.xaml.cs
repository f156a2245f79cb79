using System.Windows;

namespace DalteMex.LoaderUICommon.Dialogs
{
    /// <summary>
    /// Interaction logic for WindowMessageBoxDialog.xaml. OK gives DialogResult true; Cancel, shown
    /// unless okOnly, gives false.
    /// </summary>
    public partial class WindowMessageBoxDialog : Window
    {
        public WindowMessageBoxDialog(string title, string message, bool okOnly)
        {
            InitializeComponent();
            Title = title;
            messageText.Text = message;
            if (okOnly)
            {
                cancelButton.Visibility = Visibility.Collapsed;
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
