/*
 * Shares one WPF Cursor through a static field that starts null.
 */
using System.Windows.Input;

namespace App.Singletons
{
	internal sealed class CursorHolder
	{
		internal static Cursor WaitCursor;
	}
}
