/*
 * Declares kernel32 CreateFile next to public static int and uint fields. The import returns a
 * SafeFileHandle, which closes the handle when it is disposed or finalised; CharSet.Auto selects
 * the wide-character entry point on Unicode Windows.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Singletons
{
    /// <summary>
    /// This class just contains some constants that are provided
    /// to Win32API's CreateFile
    /// </summary>
    ///
    public sealed class FileNativeMethods
    {
        public static int fileFlag01;
        public static int fileFlag02;
        public static int fileFlag03;
        public static int fileFlag04;
        public static uint fileAccess01;
        public static uint fileAccess02;
        public static int fileFlag05;
        public static int fileFlag06;

        /// <summary>
        /// On failure the result is a SafeFileHandle whose IsInvalid is true, not null;
        /// SetLastError lets the caller read the error code.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);
    }
}
