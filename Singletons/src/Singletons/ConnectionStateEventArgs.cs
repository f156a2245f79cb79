/*
 * Event data for a change of connection state: the OrtoHeader.COM_State value and a flag for
 * whether the change came from the redundant link. Both are plain read-write properties with no
 * checks.
 */
using System;
using DalteMex.DataTypes;

namespace Singletons
{
    public sealed class ConnectionStateEventArgs : System.EventArgs
    {
        private OrtoHeader.COM_State connectionState;
        private bool isFromRedundantLink;

        public OrtoHeader.COM_State ConnectionState
        {
            get
            {
                return this.connectionState;
            }
            set
            {
                this.connectionState = value;
            }
        }

        /// <summary>
        /// Reads and writes isFromRedundantLink; callers must use this property's own spelling.
        /// </summary>
        public bool IsFromRedandentLink
        {
            get
            {
                return this.isFromRedundantLink;
            }
            set
            {
                this.isFromRedundantLink = value;
            }
        }
    }
}
