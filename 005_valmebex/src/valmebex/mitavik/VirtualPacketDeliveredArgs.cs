/*
 * Holds the port and protocol type of a delivered virtual packet as plain settable values with no
 * checks; the port starts at 0 and the protocol type stays unset until a caller sets it.
 */
using System;

namespace valmebex.mitavik
{
    internal class VirtualPacketDeliveredArgs : java.lang.Object
    {
        private int _port;

        private ProtocolType _protocolType;


        public virtual int getPort()
        {
            return this._port;
        }

        public virtual ProtocolType getProtocolType()
        {
            return this._protocolType;
        }


        public virtual void setPort(int value)
        {
            this._port = value;
        }


        public virtual void setProtocolType(ProtocolType value)
        {
            this._protocolType = value;
        }


        public VirtualPacketDeliveredArgs()
        {
        }
    }
}
