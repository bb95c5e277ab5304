/*
 * Carries one simulated packet: source and destination endpoints, protocol, payload, packet type
 * and the timing that holds delivery back. Routing code such as the virtual network rewrites the
 * address and port fields in place during NAT, so the same object changes as it travels.
 */
using System;


namespace valmebex.mitavik
{
    internal class VirtualPacket : java.lang.Object
    {
        
        /// <summary>
        /// Simulated delay; zero means the packet can be received at once. It is set only through
        /// the constructor.
        /// </summary>
        private int _delay;
        
        private string _destinationHostname;
        
        private string _destinationIPAddress;
        
        private int _destinationPort;
        
        /// <summary>
        /// Earliest ManagedStopwatch timestamp at which a delayed packet counts as ready.
        /// </summary>
        private long _minReceiveTimestamp;
        
        private DataBuffer _payload;
        
        private ProtocolType _protocolType;
        
        private long _sendTimestamp;
        
        private string _sourceIPAddress;
        
        private int _sourcePort;
        
        private VirtualPacketType _type;

        public virtual VirtualPacketType getType()
        {
            return this._type;
        }

        public virtual ProtocolType getProtocolType()
        {
            return this._protocolType;
        }

        public virtual int getDestinationPort()
        {
            return this._destinationPort;
        }

        public virtual string getSourceIPAddress()
        {
            return this._sourceIPAddress;
        }

        public virtual int getSourcePort()
        {
            return this._sourcePort;
        }

        public virtual void setDestinationIPAddress(string value)
        {
            this._destinationIPAddress = value;
        }

        public virtual void setDestinationPort(int value)
        {
            this._destinationPort = value;
        }

        public virtual string getDestinationIPAddress()
        {
            return this._destinationIPAddress;
        }

        public virtual void setSourceIPAddress(string value)
        {
            this._sourceIPAddress = value;
        }

        public virtual void setSourcePort(int value)
        {
            this._sourcePort = value;
        }

        public virtual int getDelay()
        {
            return this._delay;
        }

        public virtual long getMinReceiveTimestamp()
        {
            return this._minReceiveTimestamp;
        }

        public virtual void setType(VirtualPacketType value)
        {
            this._type = value;
        }

        private void setDelay(int value)
        {
            this._delay = value;
        }

        
        /// <summary>
        /// New packets default to the Data type; the minimum receive timestamp is left for the
        /// sender to set.
        /// </summary>
        public VirtualPacket(int delay)
        {
            this.setType(VirtualPacketType.Data);
            this.setDelay(delay);
        }

        public virtual string getDestinationHostname()
        {
            return this._destinationHostname;
        }

        public virtual DataBuffer getPayload()
        {
            return this._payload;
        }

        
        /// <summary>
        /// Ready when there is no delay, or once the current stopwatch timestamp has reached the
        /// minimum receive timestamp.
        /// </summary>
        public virtual bool getReadyForReceive()
        {
            return (this.getDelay() == 0 || this.getMinReceiveTimestamp() <= ManagedStopwatch.getTimestamp());
        }

        public virtual long getSendTimestamp()
        {
            return this._sendTimestamp;
        }

        public virtual void setDestinationHostname(string value)
        {
            this._destinationHostname = value;
        }

        public virtual void setMinReceiveTimestamp(long value)
        {
            this._minReceiveTimestamp = value;
        }

        public virtual void setPayload(DataBuffer value)
        {
            this._payload = value;
        }

        public virtual void setProtocolType(ProtocolType value)
        {
            this._protocolType = value;
        }

        public virtual void setSendTimestamp(long value)
        {
            this._sendTimestamp = value;
        }

        
        /// <summary>
        /// Formats as source -&gt; destination, with the protocol name upper-cased and the packet
        /// type lower-cased, so a Data packet ends in "data)".
        /// </summary>
        public override string toString()
        {
            return string.Format("{0}:{1} -> {2}:{3} ({4} {5})", this.getSourceIPAddress(), this.getSourcePort().ToString(), this.getDestinationIPAddress(), this.getDestinationPort().ToString(), this.getProtocolType().toString().ToUpper(), this.getType().toString().ToLower());
        }

        
        /// <summary>
        /// Builds a packet with no delay.
        /// </summary>
        public VirtualPacket()
            : this(0)
        {
        }
    }
}
