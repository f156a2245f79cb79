/*
 * Keeps one Type in a writable static field, null until assigned.
 */
using System;

namespace App.Singletons
{
	internal sealed class TypeHolder
	{
		internal static Type CachedType;
	}
}
