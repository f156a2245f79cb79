using System.Windows.Controls;

namespace DalteMex.LoaderUICommon
{
    /// <summary>
    /// Interaction logic for UserControlProgress.xaml
    /// </summary>
    public partial class UserControlProgress : UserControl
    {
        public UserControlProgress()
        {
            InitializeComponent();
        }
    }
}
