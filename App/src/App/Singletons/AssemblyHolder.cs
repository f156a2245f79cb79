/*
 * Holds one Assembly in an internal static field, null until assigned.
 */
using System.Reflection;

namespace App.Singletons
{
	internal sealed class AssemblyHolder
	{
		internal static Assembly LoadedAssembly;
	}
}
