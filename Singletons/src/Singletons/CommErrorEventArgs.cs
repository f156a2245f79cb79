/*
 * Event data for a communication error: the time it was noticed and its CommErrorCode. Both are
 * plain fields behind public getters and setters with no checks, so a handler gets exactly what
 * the raiser stored.
 */
using System;

namespace Singletons
{
    public sealed class CommErrorEventArgs : System.EventArgs
    {
        private DateTime notifyDateTime;
        private DalteMex.SmartProUSBDriver.CommErrorCode errorCode;

        public DateTime NfyDateTime
        {
            get
            {
                return this.notifyDateTime;
            }
            set
            {
                this.notifyDateTime = value;
            }
        }

        public DalteMex.SmartProUSBDriver.CommErrorCode ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }
    }
}
