using System;



namespace valmebex.mitavik.sdp
{
    /// <summary>
    ///  Describes the Connection Data field, as described in Session Description Protocol connection information field as described in http://tools.ietf.org/html/rfc4566#section-5.7.
    /// </summary>
    public class ConnectionData
        : java.lang.Object
    {
        /// <summary>
        /// Derived from the address by update, but parse then overwrites it with the parsed token.
        /// A later update call derives it again and discards whatever was set.
        /// </summary>
        private string _addressType;
        /// <summary>
        /// parse takes this from the third space-separated token. Input with fewer than three
        /// tokens fails on the array index. Only the constructor checks for null; update and the
        /// setter do not.
        /// </summary>
        private string _connectionAddress;
        private string _networkType;

        /// <summary>
        ///  Initializes a new instance of the <see cref="ConnectionData"/> class.
        /// </summary>
        /// <param name="connectionAddress"> The connection address to initialize from.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public ConnectionData(string connectionAddress){global::valmebex.mitavik.sdp.ConnectionData _self=this;if(connectionAddress==null){global::System.Exception exception=new java.lang.Exception("connectionAddress cannot be null.");throw new java.lang.RuntimeException(exception);}_self.update(connectionAddress);}

        /// <summary>
        ///  Gets the connection address.
        /// </summary>
        /// <returns>The connection address.</returns>
		public virtual string getConnectionAddress(){return this._connectionAddress;}

        /// <summary>
        ///  Allows updating of sdp messages according to the negotiated connection of a connection.
        /// </summary>
        /// <param name="connectionAddress"> The negotiated connection address.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void update(string connectionAddress){this.setNetworkType(valmebex.mitavik.sdp.NetworkType.getInternet());this.setAddressType(valmebex.mitavik.sdp.AddressType.getAddressTypeForAddress(connectionAddress));this.setConnectionAddress(connectionAddress);}

        /// <summary>
        ///  Sets the network type.
        /// </summary>
        /// <param name="value">The value.</param>
		public virtual void setNetworkType(string value){this._networkType=value;}


        /// <summary>
        ///  Sets the type of the address.
        /// </summary>
        /// <param name="value">The value.</param>
		public virtual void setAddressType(string value){this._addressType=value;}


        /// <summary>
        ///  Gets the type of the network.
        /// </summary>
        /// <returns>The network type.</returns>
		public virtual string getNetworkType(){return this._networkType;}

        /// <summary>
        ///  Gets the type of the address.
        /// </summary>
        /// <returns>The address type.</returns>
		public virtual string getAddressType(){return this._addressType;}


        /// <summary>
        ///  Sets the connection address.
        /// </summary>
        /// <param name="value">The value.</param>
		public virtual void setConnectionAddress(string value){this._connectionAddress=value;}

        /// <summary>
        ///  Returns a new instance of the <see cref="ConnectionData"/> class from an alreadyparsed string value. 
        /// </summary>
        /// <param name="s">The string to parse.</param>
        /// <returns>
        ///  A new instance of the <see cref="ConnectionData"/> class.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static global::valmebex.mitavik.sdp.ConnectionData parse(string s){s=s.Substring(2);string[] parts=StringExtensions.split(s,new char[]{' '});string connectionAddress=parts[2];global::valmebex.mitavik.sdp.ConnectionData connection=new valmebex.mitavik.sdp.ConnectionData(connectionAddress);connection.setNetworkType(parts[0]);connection.setAddressType(parts[1]);return connection;}

        /// <summary>
        ///  Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        ///  A string that represents the current object.
        /// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override string toString(){java.lang.StringBuilder str=new java.lang.StringBuilder();StringBuilderExtensions.append(str,"c=");StringBuilderExtensions.append(str,this.getNetworkType());StringBuilderExtensions.append(str," ");StringBuilderExtensions.append(str,this.getAddressType());StringBuilderExtensions.append(str," ");StringBuilderExtensions.append(str,this.getConnectionAddress());return str.toString();}
    }

}
