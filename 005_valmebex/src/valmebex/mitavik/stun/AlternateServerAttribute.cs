namespace valmebex.mitavik.stun
{
    /// <summary>
    /// ALTERNATE-SERVER (RFC 5389 section 15.11): the address of another server to try, encoded
    /// as MAPPED-ADDRESS is.
    /// </summary>
    public class AlternateServerAttribute : Attribute
    {
        private string _ipAddress;

        private int _port;

        public AlternateServerAttribute(string ipAddress, int port)
        {
            this._ipAddress = ipAddress;
            this._port = port;
        }

        public virtual string getIPAddress()
        {
            return this._ipAddress;
        }

        public virtual int getPort()
        {
            return this._port;
        }

        public static AlternateServerAttribute readValueFrom(DataBuffer buffer, int offset)
        {
            AddressType addressType = Attribute.readAddressType(buffer, offset + 1);
            if (addressType == null)
            {
                return null;
            }
            return new AlternateServerAttribute(Attribute.readIPAddress(buffer, offset + 4, addressType), Attribute.readPort(buffer, offset + 2));
        }

        private AddressType getAddressType()
        {
            global::System.Net.IPAddress parsed;
            if (this._ipAddress != null && global::System.Net.IPAddress.TryParse(this._ipAddress, out parsed) && parsed.AddressFamily == global::System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                return AddressType.IPv6;
            }
            return AddressType.IPv4;
        }

        public override int getTypeValue()
        {
            return Attribute.getAlternateServerType();
        }

        protected internal override int getValueLength()
        {
            return Global.equals(this.getAddressType(), AddressType.IPv6) ? 20 : 8;
        }

        protected internal override void writeValueTo(DataBuffer buffer, int offset)
        {
            AddressType addressType = this.getAddressType();
            buffer.write8(0, offset);
            Attribute.writeAddressType(buffer, offset + 1, addressType);
            this.writePort(buffer, offset + 2, this.getPort());
            this.writeIPAddress(buffer, offset + 4, addressType, this.getIPAddress());
        }

        public override string toString()
        {
            return "ALTERNATE-SERVER " + this.getIPAddress() + ":" + this.getPort();
        }
    }
}
