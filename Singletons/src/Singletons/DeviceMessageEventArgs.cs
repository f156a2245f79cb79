/*
 * Event data for a device message: the time it was noticed and a MsgBox.BodyText. Both are plain
 * fields behind public getters and setters with no checks.
 */
using System;
using DalteMex.DataTypes;

namespace Singletons
{
    public sealed class DeviceMessageEventArgs : System.EventArgs
    {
        private DateTime notifyDateTime;
        private MsgBox.BodyText message;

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

        public MsgBox.BodyText Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
    }
}
