/*
 * Shares one MemoryStream through a static field; nothing here creates it.
 */
using System;
using System.IO;

namespace App.Singletons
{
	internal sealed class StreamHolder
	{
		internal static MemoryStream Buffer;
	}
}
