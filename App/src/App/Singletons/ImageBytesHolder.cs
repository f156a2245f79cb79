/*
 * Shares one byte array assembly-wide through a static field, null until set.
 */
namespace App.Singletons
{
	internal sealed class ImageBytesHolder
	{
		internal static byte[] ImageBytes;
	}
}
