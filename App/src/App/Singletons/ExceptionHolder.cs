/*
 * Stores one Exception in a static field; each assignment replaces the previous.
 */
using System;

namespace App.Singletons
{
	internal sealed class ExceptionHolder
	{
		internal static Exception LastException;
	}
}
