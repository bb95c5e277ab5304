/*
 * Holds the options for creating a stream socket. The server, IPv6 and secure flags are set only
 * through the constructor, since their setters are private, and cannot change afterward. The
 * stream index defaults to 0 and is the one value callers can change, through setStreamIndex.
 */
using System;
namespace valmebex.mitavik
{
    public class StreamSocketCreateArgs : java.lang.Object
    {
        private bool _server;
        
        private bool _ipv6;
        
        private bool _secure;
        
        /// <summary>
        /// Stays 0 until setStreamIndex is called, because the constructor does not set it.
        /// </summary>
        private int _streamIndex;
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 122, 65, 71, 105, 104, 104, 106 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StreamSocketCreateArgs(bool server, bool ipv6, bool secure)
        {
            // The three flags go through the private setters. Those setters are the only writers
            // of these fields, so the flags are fixed once the constructor returns.
            this.setServer(server);
            this.setIPv6(ipv6);
            this.setSecure(secure);
        }
        
        /// <summary>
        /// No range check is made, so any int, including a negative one, is stored as given.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 125, 66, 104 })]
        public virtual void setStreamIndex(int value)
        {
            this._streamIndex = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 161, 67, 104 })]
        private void setServer(bool value)
        {
            this._server = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 161, 67, 104 })]
        private void setIPv6(bool value)
        {
            this._ipv6 = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 161, 67, 104 })]
        private void setSecure(bool value)
        {
            this._secure = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(20)]
        public virtual bool getIPv6()
        {
            return this._ipv6;
        }
        
        [global::IKVM.Attributes.LineNumberTable(29)]
        public virtual bool getSecure()
        {
            return this._secure;
        }
        
        [global::IKVM.Attributes.LineNumberTable(38)]
        public virtual bool getServer()
        {
            return this._server;
        }
        
        [global::IKVM.Attributes.LineNumberTable(47)]
        public virtual int getStreamIndex()
        {
            return this._streamIndex;
        }
    }
}
