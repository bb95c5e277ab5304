/*
 * Finds the local machine's IP addresses and converts between address text, address families and
 * raw bytes, using java.net lookups. getLocalAddresses walks the active, non-loopback network
 * interfaces, keeps the requested families, drops link-local entries and turns each prefix length
 * into a mask. getIPAddresses builds on it to return plain address strings, optionally without
 * private ones. The lookup helpers differ in how they fail: getAddressType returns null,
 * getIPAddresses returns an empty array, and the byte converters throw a wrapped RuntimeException.
 */
namespace valmebex.mitavik {
    using System;
    using java.lang;

    public class LocalNetwork : java.lang.Object {
        /// <summary>
        /// Returns null if the lookup throws or the result is neither an Inet6Address nor an
        /// Inet4Address, so callers must check for null.
        /// </summary>
        public static AddressType getAddressType(string ipAddress) {

            try {
                // getByName also accepts host names and may resolve them by name lookup, so a name
                // can yield either family.
                java.net.InetAddress inetAddress = java.net.InetAddress.getByName(ipAddress);

                if (((object)inetAddress) is java.net.Inet6Address) {
                    return AddressType.IPv6;
                }
                else if (((object)inetAddress) is java.net.Inet4Address) {
                    return AddressType.IPv4;
                }
            }
            catch (java.lang.Exception ignore) { }
            return null;
        }

        /// <summary>
        /// Throws a RuntimeException wrapping any java.lang.Exception raised while listing
        /// interfaces, so callers see one exception type.
        /// </summary>
        internal static LocalAddress[] getLocalAddresses(AddressType[] addressTypes) {
            try {
                // These two flags record which families were asked for. An empty addressTypes
                // array leaves both false, so the result is empty.
                bool includeIpv4 = false;
                bool includeIpv6 = false;
                AddressType[] types = addressTypes;
                int count = addressTypes.Length;

                for (int i = 0; i < count; ++i) {
                    AddressType addressType = types[i];
                    
                    if (addressType == AddressType.IPv4) {
                        includeIpv4 = true;
                    }

                    if (addressType == AddressType.IPv6) {
                        includeIpv6 = true;
                    }
                }

                var addressList = new java.util.ArrayList();
                var e = java.net.NetworkInterface.getNetworkInterfaces();
                while (e.hasMoreElements()) {
                    java.net.NetworkInterface n = (java.net.NetworkInterface) e.nextElement();

                    // Loopback interfaces and interfaces that are down contribute no addresses.
                    if (n.isLoopback() || !n.isUp()) {
                        continue;
                    }

                    var addresses = n.getInterfaceAddresses();
                    var addressEnum = addresses.iterator();

                    while (addressEnum.hasNext()) {
                        java.net.InterfaceAddress address = (java.net.InterfaceAddress) addressEnum.next();
                        java.net.InetAddress inetAddress = address.getAddress();
                        // The family tests must sit inside this condition; addresses of a family
                        // the caller did not request are skipped here.
                        if (inetAddress is java.net.Inet6Address && includeIpv6 || inetAddress is java.net.Inet4Address && includeIpv4) {
                            // InetAddress.ToString can carry a host-name part before the address,
                            // so the text goes through sanitizeIPAddress before it is tested or
                            // stored.
                            string ipAddress = TransportAddress.sanitizeIPAddress(inetAddress.ToString());
                            if (TransportAddress.isLinkLocal(ipAddress)) {
                                continue;
                            }

                            // The interface's prefix length (for example 24) is turned into a mask
                            // string by TransportAddress.maskFromPrefixLength.
                            int prefixLength = address.getNetworkPrefixLength();
                            string ipMask = TransportAddress.maskFromPrefixLength(prefixLength);
                            addressList.add(new LocalAddress(ipAddress, ipMask, 1000000L));
                        }
                    }
                }
                
                return (LocalAddress[])addressList.toArray(new LocalAddress[addressList.size()]);
            }
            catch (java.lang.Exception e) {
                throw new java.lang.RuntimeException(e);
            }
        }

        /// <summary>
        /// Failures in getLocalAddresses, including its wrapped RuntimeException, are caught here
        /// and produce an empty array rather than an exception.
        /// </summary>
        public static string[] getIPAddresses(AddressType[] addressTypes, bool allowPrivate) {
            try {
                var localAddresses = getLocalAddresses(addressTypes);
                var addressList = new java.util.ArrayList();
                
                for (int i = 0; i < localAddresses.Length; i++) {
                    var ipAddress = localAddresses[i].getIPAddress();
                    // Private addresses are dropped only when allowPrivate is false.
                    if (!allowPrivate && TransportAddress.isPrivate(ipAddress)) {
                        continue;
                    }

                    addressList.add(ipAddress);
                }

                return (string[])addressList.toArray(new string[] {});
            }
            catch (java.lang.Exception) {
                return new string[] {};
            }
        }

        /// <summary>
        /// Private addresses are kept, since this overload passes allowPrivate as true.
        /// </summary>
        public static string[] getIPAddresses(AddressType[] addressTypes) {
            return getIPAddresses(addressTypes, true);
        }
        
        public static byte[] getAddressBytes(string ipAddress) {

            try {
                // Java gives 4 bytes for an IPv4 address and 16 for IPv6. Lookup failures are
                // rethrown wrapped in a RuntimeException.
                return java.net.InetAddress.getByName(ipAddress).getAddress();
            }
            catch (java.lang.Exception e) {
                throw new RuntimeException(e);
            }
        }

        public static string getAddress(byte[] addressBytes) {

            try {
                // getByAddress accepts only 4- or 16-byte arrays. Other lengths fail, and the
                // failure is rethrown wrapped in a RuntimeException.
                return TransportAddress.sanitizeIPAddress(java.net.InetAddress.getByAddress(addressBytes).ToString());
            }
            catch (java.lang.Exception e) {
                throw new RuntimeException(e);
            }
        }
    }
}
