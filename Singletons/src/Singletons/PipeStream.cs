/*
 * A Stream over one pipe of a UsbDevice. Reads and writes go through WinUsbApi.ReadPipe and
 * WritePipe on the device handle. Pipe switches go through UsbDevice's one-byte policy helpers,
 * and the read timeout through WinUsbApi directly. Each native call sends pipeId ORed with a value
 * from ResourceKeyLoader.GetValue, and many bounds and constants come from that call at fixed
 * offsets. Every native call gets its handle from UsbDevice.GetDeviceHandle, which throws when the
 * handle is invalid. CanEPRead and CanEPWrite are settable flags that gate the read-side and
 * write-side members.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace Singletons
{
    public sealed class PipeStream : Stream
    {
        /// <summary>
        /// Cast to byte before it reaches WinUsbApi, so only the low 8 bits of the ORed value are
        /// sent.
        /// </summary>
        private byte pipeId;
        private UsbDevice device;
        /// <summary>
        /// Set by callers only; GetBytesAvailable and GetBytesPending return these sizes without
        /// asking the device.
        /// </summary>
        private int maxReadPacket;
        private int maxWritePacket;
        /// <summary>
        /// Both flags start false, so a new stream throws NotSupportedException on reads and writes
        /// until a caller sets them.
        /// </summary>
        private bool canEPRead;
        private bool canEPWrite;

        internal PipeStream(UsbDevice device, byte pipeId)
        {
            this.device = device;
            this.pipeId = pipeId;
        }

        /// <summary>
        /// CanRead and CanTimeout mirror this flag, so setting it changes what the Stream reports
        /// to generic callers.
        /// </summary>
        public bool CanEPRead
        {
            get
            {
                return this.canEPRead;
            }
            set
            {
                this.canEPRead = value;
            }
        }

        public bool CanEPWrite
        {
            get
            {
                return this.canEPWrite;
            }
            set
            {
                this.canEPWrite = value;
            }
        }

        public int MaxReadPacket
        {
            get
            {
                return this.maxReadPacket;
            }
            set
            {
                this.maxReadPacket = value;
            }
        }

        public int MaxWritePacket
        {
            get
            {
                return this.maxWritePacket;
            }
            set
            {
                this.maxWritePacket = value;
            }
        }

        public bool GetReadEnabled()
        {
            if (!this.CanEPRead)
            {
                throw new NotSupportedException();
            }
            // True when the policy byte read back is non-zero; the policy type and the bits ORed
            // into pipeId are loaded values.
            return this.device.GetPipePolicy(this.pipeId | ResourceKeyLoader.GetValue(216), (WinUsbApi.PipePolicyType)ResourceKeyLoader.GetValue(220));
        }

        public void SetReadEnabled(bool enabled)
        {
            if (!this.CanEPRead)
            {
                throw new NotSupportedException();
            }
            this.device.SetPipePolicy(this.pipeId | ResourceKeyLoader.GetValue(224), (WinUsbApi.PipePolicyType)ResourceKeyLoader.GetValue(228), enabled);
        }

        public bool GetWriteEnabled()
        {
            if (!this.CanEPWrite)
            {
                throw new NotSupportedException();
            }
            // Unlike GetReadEnabled, the switch is turned into 1 or 0 and compared with
            // GetValue(240), so whether an enabled policy reads as true depends on that loaded
            // value.
            return (this.device.GetPipePolicy(this.pipeId | ResourceKeyLoader.GetValue(232), (WinUsbApi.PipePolicyType)ResourceKeyLoader.GetValue(236)) ? 1 : 0) == ResourceKeyLoader.GetValue(240);
        }

        public void SetWriteEnabled(bool enabled)
        {
            if (!this.CanEPWrite)
            {
                throw new NotSupportedException();
            }
            // The reverse mapping: enabled becomes 1 or 0, and the policy is written as on only
            // when that equals GetValue(252).
            this.device.SetPipePolicy(this.pipeId | ResourceKeyLoader.GetValue(244), (WinUsbApi.PipePolicyType)ResourceKeyLoader.GetValue(248), (enabled ? 1 : 0) == ResourceKeyLoader.GetValue(252));
        }

        /// <summary>
        /// Needs CanEPRead. The count is the read packet size.
        /// </summary>
        public int GetBytesAvailable()
        {
            if (!this.CanEPRead)
            {
                throw new NotSupportedException();
            }
            return this.MaxReadPacket;
        }

        /// <summary>
        /// Needs CanEPWrite; returns MaxWritePacket as set, with no device query.
        /// </summary>
        public int GetBytesPending()
        {
            if (!this.CanEPWrite)
            {
                throw new NotSupportedException();
            }
            return this.MaxWritePacket;
        }

        /// <summary>
        /// Needs no flag and returns the id without the bits ORed in for native calls.
        /// </summary>
        public int GetPipeId()
        {
            return this.pipeId;
        }

        /// <summary>
        /// Goes to WinUsbApi on the raw handle rather than the one-byte helpers, because the
        /// timeout is a 32-bit value; the length passed in comes from GetValue(260).
        /// </summary>
        public override int ReadTimeout
        {
            get
            {
                uint value;
                uint valueLength = (uint)ResourceKeyLoader.GetValue(260);
                if (!this.CanEPRead)
                {
                    throw new NotSupportedException();
                }
                WinUsbApi.GetPipePolicy(this.device.GetDeviceHandle(), (byte)(this.pipeId | ResourceKeyLoader.GetValue(264)), (uint)ResourceKeyLoader.GetValue(268), ref valueLength, out value);
                return (int)value;
            }
            set
            {
                // A negative value wraps in the uint cast, e.g. -1 becomes 4294967295.
                uint timeout = (uint)value;
                if (!this.CanEPRead)
                {
                    throw new NotSupportedException();
                }
                WinUsbApi.SetPipePolicy(this.device.GetDeviceHandle(), (byte)(this.pipeId | ResourceKeyLoader.GetValue(272)), (uint)ResourceKeyLoader.GetValue(276), (uint)ResourceKeyLoader.GetValue(280), ref timeout);
            }
        }

        /// <summary>
        /// Only the read timeout is supported; WriteTimeout throws regardless of this flag.
        /// </summary>
        public override bool CanTimeout
        {
            get
            {
                return this.CanEPRead;
            }
        }

        public override bool CanRead
        {
            get
            {
                return this.CanEPRead;
            }
        }

        public override bool CanSeek
        {
            get
            {
                // True when the loaded value is non-zero; Seek, Length and Position still throw
                // NotSupportedException in every case.
                return ResourceKeyLoader.GetValue(284) != 0;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return this.CanEPWrite;
            }
        }

        /// <summary>
        /// Nothing is buffered in this class, and each Write finishes its native call before
        /// returning.
        /// </summary>
        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!this.CanEPRead)
            {
                throw new NotSupportedException();
            }
            if (buffer == null)
            {
                // Checks run in this order: null, offset, count, then range. Parameter names come
                // from SecondaryResourceLoader, and the lower bounds for offset and count are
                // loaded values.
                throw new ArgumentNullException(SecondaryResourceLoader.GetString(1));
            }
            if (offset < ResourceKeyLoader.GetValue(288))
            {
                throw new ArgumentOutOfRangeException(SecondaryResourceLoader.GetString(14));
            }
            if (count < ResourceKeyLoader.GetValue(292))
            {
                throw new ArgumentOutOfRangeException(SecondaryResourceLoader.GetString(27));
            }
            // If the earlier checks pass, a 10-byte buffer with offset 8 and count 4 gives 12 > 10
            // and an ArgumentException.
            if (offset + count > buffer.Length)
            {
                throw new ArgumentException();
            }
            // Pinned so the native read can fill the array without the GC moving it. It is freed
            // right after the call, whether or not the call succeeded or GetDeviceHandle threw.
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            uint bytesRead;
            bool success;
            int lastError;
            try
            {
                IntPtr address = handle.AddrOfPinnedObject();
                // The device fills the array from buffer[offset] onward; e.g. offset 16 moves the
                // pinned address 16 bytes.
                address = new IntPtr(address.ToInt64() + offset);
                success = WinUsbApi.ReadPipe(this.device.GetDeviceHandle(), (byte)(this.pipeId | ResourceKeyLoader.GetValue(300)), address, (uint)count, out bytesRead, IntPtr.Zero);
                // Captured inside the try, straight after ReadPipe, so the error checked below is
                // the one from this call.
                lastError = Marshal.GetLastWin32Error();
            }
            finally
            {
                handle.Free();
            }
            // A failed read returns the loaded value at GetValue(308) instead of throwing. When
            // the last error equals GetValue(304), bytesRead is returned as if the call had
            // succeeded.
            if (lastError != ResourceKeyLoader.GetValue(304) && !success)
            {
                return ResourceKeyLoader.GetValue(308);
            }
            return (int)bytesRead;
        }

        public override int ReadByte()
        {
            if (!this.CanEPRead)
            {
                throw new NotSupportedException();
            }
            byte value;
            uint bytesRead;
            // Reads into a local through a by-ref overload of ReadPipe, so no pinning is needed;
            // the length is GetValue(316). Unlike Read, a failed call throws Win32Exception built
            // from the last Win32 error.
            if (!WinUsbApi.ReadPipe(this.device.GetDeviceHandle(), (byte)(this.pipeId | ResourceKeyLoader.GetValue(312)), out value, (uint)ResourceKeyLoader.GetValue(316), out bytesRead, IntPtr.Zero))
            {
                throw new Win32Exception();
            }
            if (bytesRead == 0u)
            {
                // A call that succeeds but reads zero bytes returns the loaded value at
                // GetValue(320) rather than a byte.
                return ResourceKeyLoader.GetValue(320);
            }
            return value;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!this.CanEPWrite)
            {
                throw new NotSupportedException();
            }
            if (buffer == null)
            {
                throw new ArgumentNullException(SecondaryResourceLoader.GetString(1));
            }
            // Same argument checks and messages as Read.
            if (offset < ResourceKeyLoader.GetValue(324))
            {
                throw new ArgumentOutOfRangeException(SecondaryResourceLoader.GetString(14));
            }
            if (count < ResourceKeyLoader.GetValue(328))
            {
                throw new ArgumentOutOfRangeException(SecondaryResourceLoader.GetString(27));
            }
            if (offset + count > buffer.Length)
            {
                throw new ArgumentException();
            }
            // Pinned for the native write and freed before the result is checked, or when
            // GetDeviceHandle throws.
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            uint bytesWritten;
            bool success;
            try
            {
                IntPtr address = handle.AddrOfPinnedObject();
                address = new IntPtr(address.ToInt64() + offset);
                success = WinUsbApi.WritePipe(this.device.GetDeviceHandle(), (byte)(this.pipeId | ResourceKeyLoader.GetValue(336)), address, (uint)count, out bytesWritten, IntPtr.Zero);
            }
            finally
            {
                handle.Free();
            }
            // A failed call throws Win32Exception from the last Win32 error.
            if (!success)
            {
                throw new Win32Exception();
            }
            // A short write, e.g. 60 of 64 bytes, throws IOException, so a normal return means all
            // count bytes were sent.
            if (bytesWritten != count)
            {
                throw new IOException();
            }
        }

        public override void WriteByte(byte value)
        {
            if (!this.CanEPWrite)
            {
                throw new NotSupportedException();
            }
            uint bytesWritten;
            // Writes the byte by ref, with its length from GetValue(344); the call must report
            // exactly GetValue(348) bytes written, else IOException.
            if (!WinUsbApi.WritePipe(this.device.GetDeviceHandle(), (byte)(this.pipeId | ResourceKeyLoader.GetValue(340)), ref value, (uint)ResourceKeyLoader.GetValue(344), out bytesWritten, IntPtr.Zero))
            {
                throw new Win32Exception();
            }
            if ((int)bytesWritten != ResourceKeyLoader.GetValue(348))
            {
                throw new IOException();
            }
        }

        /// <summary>
        /// Length, Position, WriteTimeout, Seek and SetLength throw NotSupportedException in every
        /// case; a pipe has no length or position.
        /// </summary>
        public override long Length
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override int WriteTimeout
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
