/*
 * Holds one shared array of Type objects in a static field, null by default.
 */
using System;

namespace App.Singletons
{
	internal sealed class TypeArrayHolder
	{
		internal static Type[] TypeList;
	}
}
