namespace valmebex.mitavik.sdp
{
    /// <summary>
    /// Defines an address type for SDP.
    /// </summary>
    public abstract class AddressType
    {
		/// <summary>
		/// The IP4 address type.
		/// </summary>
        public static string getIP4()
        {
            // These are the SDP tokens, written without a "v".
            return "IP4";
        }
		
		/// <summary>
		/// The IP6 address type.
		/// </summary>
        public static string getIP6()
        {
            return "IP6";
        }
    	
		/// <summary>
		/// Return the IP4 or IP6 address type based on an IP address.
		/// </summary>
		/// <param name="ipAddress">The IP address.</param>
		/// <returns>The IP4 or IP6 address type.</returns>
        public static string getAddressTypeForAddress(string ipAddress)
		{
			// This converts the network-level address type into the SDP address-type token.
			valmebex.mitavik.AddressType addressType = LocalNetwork.getAddressType(ipAddress);
			if (addressType == valmebex.mitavik.AddressType.IPv4)
			{
				return AddressType.getIP4();
			}
			if (addressType == valmebex.mitavik.AddressType.IPv6)
			{
				return AddressType.getIP6();
			}
			// Any other type throws instead of defaulting to IP4.
			throw new java.lang.RuntimeException(new java.lang.Exception("Only IPv4 and IPv6 addresses are supported by SDP."));
		}
    }
}
