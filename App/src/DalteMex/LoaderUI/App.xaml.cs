/*
 * At startup, loads the resource dictionary at LoaderUI/WindowMain.xaml and merges it into the
 * application's resources.
 */
using System;
using System.Windows;

using DalteMex.Utilities;
using Microsoft.Win32;

namespace DalteMex.LoaderUI
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                Uri uri = new Uri("LoaderUI/WindowMain.xaml", UriKind.Relative);
                // Any exception is swallowed, such as the component failing to load or not being a
                // ResourceDictionary, so startup goes on without these resources.
                this.Resources.MergedDictionaries.Add((ResourceDictionary)Application.LoadComponent(uri));
            }
            catch
            {
            }
        }
    }
}
