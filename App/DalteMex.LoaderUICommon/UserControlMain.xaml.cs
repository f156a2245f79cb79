using System.Globalization;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DalteMex.LoaderUICommon
{
    /// <summary>
    /// Interaction logic for UserControlMain.xaml
    /// </summary>
    public partial class UserControlMain : UserControl
    {
        public UserControlMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Formats the control's content in the language the user chose, the current UI culture.
        /// </summary>
        public void SetCurrentAppLanguage()
        {
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag);
        }
    }
}
