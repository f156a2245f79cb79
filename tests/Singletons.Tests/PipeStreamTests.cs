/*
 * Checks that a pipe stream opened for one direction throws NotSupportedException when the enable
 * switch of the other direction is read or set.
 */
using System;
using Xunit;

namespace Singletons.Tests
{
    public class PipeStreamTests
    {
        [Fact]
        public void PipeSwitchesNeedTheirOwnDirection()
        {
            UsbDevice device = new UsbDevice(@"\\?\usb#vid_1234&pid_0001#P");
            // Both streams share one device and pipe number 1, so the direction flag set in the
            // initializer is all that differs.
            PipeStream writeOnly = new PipeStream(device, 1) { CanEPWrite = true };
            PipeStream readOnly = new PipeStream(device, 1) { CanEPRead = true };

            Assert.Throws<NotSupportedException>(() => writeOnly.GetReadEnabled());
            Assert.Throws<NotSupportedException>(() => writeOnly.SetReadEnabled(true));
            Assert.Throws<NotSupportedException>(() => readOnly.GetWriteEnabled());
            Assert.Throws<NotSupportedException>(() => readOnly.SetWriteEnabled(true));
        }
    }
}
