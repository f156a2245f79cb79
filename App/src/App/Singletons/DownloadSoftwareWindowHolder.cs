/*
 * Keeps a single download dialog window in a static field, initially null.
 */
using DalteMex.LoaderUICommon.Dialogs;

namespace App.Singletons
{
	internal sealed class DownloadSoftwareWindowHolder
	{
		internal static WindowDownloadSoftwareDialog DownloadSoftwareWindow;
	}
}
