using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DalteMex.LoaderUICommon
{
    public static class WindowExtensions
    {
        /// <summary>
        /// The program icon, embedded in this library (a blank placeholder until the art is added).
        /// </summary>
        public static ImageSource GetIconImage(this Window window)
        {
            return BitmapFrame.Create(new Uri("pack://application:,,,/DalteMex.LoaderUICommon;component/Icon.png"));
        }
    }
}
